// Stand-in for the in-app billing plug-in (GoogleIAB): nothing is bound and nothing reports a purchase; it
// only notes that the game unbound the service.
public static class GoogleIAB
{
	public static bool Unbound { get; internal set; }
	public static void unbindService() => Unbound = true;
}
