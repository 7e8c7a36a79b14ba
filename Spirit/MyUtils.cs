/*
 * Holds two static helpers. HexCodec converts between bytes and lowercase hex text, and between
 * ASCII text and hex. IpRange scans the adapters that are up, are Ethernet or Wi-Fi and have IPv4
 * addresses, and turns each address and mask into its usable host range. It prefers a Wi-Fi range
 * and reduces the chosen range to the octet prefix that its first and last hosts share. Address
 * conversion goes through packed 32-bit values built by parseIpStr and read back by genIpStr. Each
 * call re-queries the adapters, so nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Spirit
{
    public class HexCodec
    {
        public HexCodec()
        {
        }

        /// <summary>
        /// Two lowercase hex digits per byte, so {0x0A, 0xFF} becomes "0aff"; an empty array gives
        /// "".
        /// </summary>
        public static string encode(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes) {
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }

        public static byte[] decode(string s)
        {
            // Each byte needs exactly two digits; an empty string passes and yields an empty
            // array.
            if ((s.Length % 2 != 0)) {
                throw new ArgumentException("Invalid input length.");
            }
            byte[] bytes = new byte[s.Length / 2];
            // The loop steps two digits at a time; s[i + 1] stays in range because the length is
            // already known to be even.
            for (int i = 0; i <= (s.Length - 2); i = i + 2) {
                // High digit first: "1F" gives 1*16 + 15 = 31.
                bytes[i / 2] = (byte)(((hexCharToByteVal(s[i]) * 16) + hexCharToByteVal(s[i + 1])));
            }

            return bytes;
        }

        public static string AscStringToHexString(string ascStr)
        {
            // Encoding.ASCII turns characters above 127 into '?', so they do not round-trip; "AB"
            // gives "4142".
            return encode(Encoding.ASCII.GetBytes(ascStr));
        }

        public static string HexStringToAscString(string hexStr)
        {
            // Throws on odd length or a non-hex digit, and bytes above 127 come back as '?'.
            return (Encoding.ASCII.GetString(decode(hexStr)));
        }

        private static byte hexCharToByteVal(char c)
        {
            if ((c >= '0' && c <= '9')) {
                // Asc('0') is 48, so '7' (55) gives 7.
                return (byte)((Microsoft.VisualBasic.Strings.Asc(c) - 48));
            }
            else {
                // Lowercasing lets 'A'-'F' decode like 'a'-'f'; the error message shows the
                // lowercased character.
                c = char.ToLower(c);
                if ((c >= 'a' && c <= 'f')) {
                    // Asc('a') is 97, so 'c' (99) gives 99 - 97 + 10 = 12.
                    return (byte)((Microsoft.VisualBasic.Strings.Asc(c) - 97 + 10));
                }
            }

            throw new ArgumentException(string.Format("Invalid character '{0}' encountered.", c));
        }
    }

    public class IpRange
    {
        /// <summary>
        /// Returns the leading octets shared by one adapter's host range, e.g. "192.168.1.", or ""
        /// when no adapter yields a range.
        /// </summary>
        public static string collectLocalIpRange()
        {
            List<IpRange> usableRangeList = new List<IpRange>();
            IpRange chosenRange;

            // 收集本机的所有可用IP地址范围
            NetworkInterface[] nicList = NetworkInterface.GetAllNetworkInterfaces();
            int i;
            for (i = 0; i < nicList.Length; i++) {
                NetworkInterface nic = nicList[i];
                // One adapter may carry several IPv4 addresses, and each adds its own range.
                List<UnicastIPAddressInformation> v4InfoList = getAvailableIpv4AddrInfoList(nic);
                if (v4InfoList == null || v4InfoList.Count == 0) {
                    continue;
                }

                foreach (UnicastIPAddressInformation v4Info in v4InfoList) {
                    IpRange range = calcPotentialIpRange(v4Info);
                    if (range == null) {
                        continue;
                    }

                    // The constructor sets isWifi to false, so a range is marked as Wi-Fi here,
                    // from the adapter it came from.
                    if (nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {
                        range.isWifi = true;
                    }

                    usableRangeList.Add(range);
                }
            }

            // 选择一个最合适的ip范围，找Wifi或者第一个
            chosenRange = null;
            if (usableRangeList.Count > 0) {
                chosenRange = usableRangeList[0];
            }

            // Each Wi-Fi range overwrites the choice, so the last Wi-Fi range wins; without Wi-Fi
            // the first range found stays.
            foreach (IpRange range in usableRangeList) {
                if (range.isWifi) {
                    chosenRange = range;
                }
            }

            if (chosenRange != null) {
                return genDefaultIp(chosenRange);
            }

            return "";
        }

        private static List<UnicastIPAddressInformation> getAvailableIpv4AddrInfoList(NetworkInterface nic)
        {
            // Down adapters, types other than Ethernet and Wi-Fi, and adapters without IPv4 give
            // null, which the caller treats like an empty list.
            if (nic.OperationalStatus != OperationalStatus.Up) {
                return null;
            }

            if ((!isUsableNicType(nic.NetworkInterfaceType))) {
                return null;
            }

            if ((!nic.Supports(NetworkInterfaceComponent.IPv4))) {
                return null;
            }

            List<UnicastIPAddressInformation> ipv4InfoList = new List<UnicastIPAddressInformation>();
            // IPv6 addresses on the same adapter are skipped, so the mask arithmetic that follows
            // only sees IPv4.
            foreach (UnicastIPAddressInformation addrInfo in nic.GetIPProperties().UnicastAddresses) {
                if ((addrInfo.Address.AddressFamily != AddressFamily.InterNetwork)) {
                    continue;
                }

                ipv4InfoList.Add(addrInfo);
            }

            return ipv4InfoList;
        }

        private static IpRange calcPotentialIpRange(UnicastIPAddressInformation addrInfo)
        {
            // Both address and mask are packed into 32 bits, first octet highest, so the network
            // and broadcast values come from plain bitwise AND and OR.
            uint ip = parseIpStr(addrInfo.Address.ToString());
            uint mask = parseIpStr(addrInfo.IPv4Mask.ToString());
            uint startIp = ip & mask;
            uint endIp = startIp | (~mask);
            string startIpStr = genIpStr(checked(startIp + 1));
            string endIpStr = genIpStr(checked(endIp - 1));
            // Masks /31 and /32 leave no host between network and broadcast, so the range is
            // dropped. For /32, start and end both equal the address, and start + 1 exceeds end -
            // 1.
            if ((checked(startIp + 1) > checked(endIp - 1))) {
                return null;
            }

            return new IpRange(startIpStr, endIpStr);
        }

        private static string genDefaultIp(IpRange range)
        {
            string[] startParts;
            startParts = range.StartIp.Split('.');
            string[] endParts;
            endParts = range.EndIp.Split('.');
            string ipStr;
            if (startParts[1].CompareTo(endParts[1]) == 0) {
                if (startParts[2].CompareTo(endParts[2]) == 0) {
                    ipStr = (startParts[0] + "." + startParts[1] + "." + startParts[2] + ".");
                }
                else {
                    ipStr = (startParts[0] + "." + startParts[1] + ".");
                }
            }
            else {
                ipStr = (startParts[0] + ".");
            }

            return (ipStr);
        }

        /// <summary>
        /// Loopback, tunnel and all other adapter types are excluded.
        /// </summary>
        private static bool isUsableNicType(NetworkInterfaceType t)
        {
            switch (t)
            {
                case (NetworkInterfaceType.Ethernet):
                case (NetworkInterfaceType.Wireless80211):
                    return true;
                default:
                    return false;
            }
        }

        private static uint parseIpStr(string ipStr)
        {
            if (ipStr == null)
                return 0;
            
            string[] parts;
            parts = ipStr.Split('.');
            // Text that does not split into four parts gives 0, as does an out-of-range octet; a
            // non-numeric part makes int.Parse throw.
            if (parts.Length != 4)
                return 0;
            
            uint ipVal = 0;
            foreach(string part in parts)
            {
                int val = int.Parse(part);
                if (val < 0 || val > 255)
                    return 0;
                
                ipVal *= 256;
                ipVal += (uint)val;
            }
            
            return ipVal;
        }

        private static string genIpStr(uint ipVal)
        {
            string ipStr = "";
            uint val = ipVal;
            long dotIdx = 0;
            do
            {
                uint part = val % 256;
                if (ipStr.CompareTo("") == 0) {
                    ipStr = part.ToString();
                }
                else {
                    ipStr = part.ToString() + "." + ipStr;
                }
                
                val /= 256;
                dotIdx += 1;
            } while (dotIdx <= 3);
            
            return ipStr;
        }

        public IpRange(string startIp, string endIp)
        {
            isWifi = false;
            this.startIp_ = startIp;
            this.endIp_ = endIp;
        }

        public string StartIp
        {
            get { return startIp_; }
        }

        public string EndIp
        {
            get { return endIp_; }
        }

        private String startIp_;
        private String endIp_;
        /// <summary>
        /// Written only by collectLocalIpRange, which picks the last Wi-Fi range it finds over the
        /// first range overall.
        /// </summary>
        private bool isWifi;
    }
}
