// Stand-in: empty ads types that the client interfaces name; nothing calls an ad service.
namespace GoogleMobileAds.Api;

public class AdSize { }
public class AdRequest { }
