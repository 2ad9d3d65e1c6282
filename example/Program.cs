/*
 * Runs LicKey.decodeKey on the first argument, or an empty string if none is given, and prints p
 * and v or a refusal.
 */
using System;

namespace LicenseKey
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int p = 0, v = 0;
            if (LicKey.decodeKey(args.Length > 0 ? args[0] : "", ref p, ref v))
                Console.WriteLine("p = " + p + ", v = " + v);
            else
                Console.WriteLine("The key is invalid.");
        }
    }
}
