// Stand-in for the ads types that the plug-in's client interfaces name.
namespace GoogleMobileAds.Api;

public class AdSize { }
public class AdRequest { }
