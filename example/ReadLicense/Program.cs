/*
 * Loads the licence file named by the first argument and prints its three fields, or a refusal
 * message.
 */
using System;
using System.IO;
using NetDiskDLL;

namespace ReadLicense
{
    class Program
    {
        static void Main(string[] args)
        {
            IDecryptAutho license = new NetDiskReg();
            license.Init(File.ReadAllText(args[0]));
            // A null enterprise number counts as refusal, so no field is printed then.
            if (license.GetEnterpriseNumber() == null)
            {
                Console.WriteLine("The licence was refused.");
                return;
            }
            Console.WriteLine("Enterprise number: " + license.GetEnterpriseNumber());
            Console.WriteLine("Provider time: " + license.GetProviderTime());
            Console.WriteLine("Provider number: " + license.GetProviderNumber());
        }
    }
}
