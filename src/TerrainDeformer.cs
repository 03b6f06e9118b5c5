using UnityEngine;

/// <summary>
/// Sits on the Terrain; lowers its heightmap around a world point, deeper for more damage.
/// </summary>
public class TerrainDeformer : MonoBehaviour {

public int radius = 1;//cells lowered on each side of the point
public float depthPerDamage = 0.001f;//share of the terrain's height

	public void Damage(Vector3 point, float amount){
	TerrainData data = GetComponent<Terrain>().terrainData;
	int res = data.heightmapResolution;
	Vector3 local = point - transform.position;
	int x = Mathf.RoundToInt(local.x / data.size.x * (res - 1));
	int z = Mathf.RoundToInt(local.z / data.size.z * (res - 1));
	if (x < 0 || z < 0 || x >= res || z >= res){//off the terrain
	return;
	}
	float[,] heights = data.GetHeights(0, 0, res, res);
	for (int i = z - radius; i <= z + radius; i++){
		for (int j = x - radius; j <= x + radius; j++){
			if (i >= 0 && j >= 0 && i < res && j < res){
			heights[i, j] -= amount * depthPerDamage;
			}
		}
	}
	data.SetHeights(0, 0, heights);
	}//end Damage

}//end class
