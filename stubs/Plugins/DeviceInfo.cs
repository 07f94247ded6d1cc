// Stands in for the DeviceInfo and PreciseLocale device plug-ins: this machine's values where it
// has them (a network interface's address, the OS version, the machine name, the current
// culture), "N/A" where it has none. None throws.
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;

public static class DeviceInfo
{
    public static string GetAdvertisingID()
    {
        return "N/A";
    }

    public static string GetDeviceIMEI()
    {
        return "N/A";
    }

    public static string GetMacAdress()
    {
        string mac = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(a => a.Length > 0 && a.Trim('0').Length > 0);
        return mac ?? "N/A";
    }

    public static string GetOSversion()
    {
        return System.Environment.OSVersion.VersionString;
    }

    public static string GetAndroidID()
    {
        return "N/A";
    }

    public static string GetDeviceModel()
    {
        return System.Environment.MachineName;
    }
}

public static class PreciseLocale
{
    public static string GetLanguageID()
    {
        return CultureInfo.CurrentCulture.Name.Length > 0 ? CultureInfo.CurrentCulture.Name : "N/A";
    }
}
