// Stand-in for OpenNETCF's network information (OpenNETCF.Net.NetworkInformation), the members clsTerminal
// calls: a plain view of this machine's own interfaces; a wireless one reads its level from /proc/net/wireless.
using System.IO;
using System.Linq;

namespace OpenNETCF.Net.NetworkInformation
{
    public interface INetworkInterface
    {
        string Name { get; }
    }

    public class NetworkInterface : INetworkInterface
    {
        public string Name { get; protected set; }

        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Select(arayuz => arayuz.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211
                    ? new WirelessNetworkInterface(arayuz.Name)
                    : new NetworkInterface { Name = arayuz.Name })
                .ToArray();
        }
    }

    public class WirelessNetworkInterface : NetworkInterface
    {
        internal WirelessNetworkInterface(string ad)
        {
            Name = ad;
            string satir = File.Exists("/proc/net/wireless")
                ? File.ReadAllLines("/proc/net/wireless").FirstOrDefault(s => s.Trim().StartsWith(ad + ":"))
                : null;
            int desibel = satir == null ? -100 : (int)double.Parse(satir.Split(new[] { ' ', ':' }, System.StringSplitOptions.RemoveEmptyEntries)[3].TrimEnd('.'), System.Globalization.CultureInfo.InvariantCulture);
            SignalStrength = new SignalStrength(desibel);
        }

        public SignalStrength SignalStrength { get; private set; }
    }

    public class SignalStrength
    {
        internal SignalStrength(int decibels)
        {
            Decibels = decibels;
            Strength = decibels >= -50 ? StrengthType.Excellent : decibels >= -60 ? StrengthType.VeryGood
                : decibels >= -70 ? StrengthType.Good : decibels >= -80 ? StrengthType.Low
                : decibels >= -90 ? StrengthType.VeryLow : StrengthType.NoSignal;
        }

        public StrengthType Strength { get; private set; }
        public int Decibels { get; private set; }
    }

    public enum StrengthType { NotAWirelessAdapter, NoSignal, VeryLow, Low, Good, VeryGood, Excellent }
}
