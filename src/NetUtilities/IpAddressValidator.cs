/*
 * Checks for a dotted IPv4 address: four decimal parts from 0 to 255, none with a leading zero.
 */
using System.Text.RegularExpressions;

namespace NetUtilities
{
    public static class IpAddressValidator
    {
        private static readonly Regex Ipv4 = new Regex(@"^(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])(\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])){3}$");

        public static bool IsValid(string address)
        {
            return Ipv4.IsMatch(address);
        }
    }
}
