using UnityEngine;

/// <summary>
/// Sits on the Terrain; lowers its heightmap at a world point, deeper for more damage.
/// </summary>
public class TerrainDeformer : MonoBehaviour {

	public void Damage(Vector3 point, float amount){
	TerrainData data = GetComponent<Terrain>().terrainData;
	int res = data.heightmapResolution;
	Vector3 local = point - transform.position;
	int x = Mathf.RoundToInt(local.x / data.size.x * (res - 1));
	int z = Mathf.RoundToInt(local.z / data.size.z * (res - 1));
	if (x < 0 || z < 0 || x >= res || z >= res){//off the terrain
	return;
	}
	float[,] heights = data.GetHeights(x, z, 1, 1);
	heights[0, 0] -= amount / 1000;
	data.SetHeights(x, z, heights);
	}//end Damage

}//end class
