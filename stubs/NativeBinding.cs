// Stand-in for the phone's native side, which can't be had here: no other app is installed.
public static class NativeBinding
{
    public static bool AppInstalled(string bundle)
    {
        return false;
    }
}
