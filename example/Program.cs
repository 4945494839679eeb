/*
 * Prints the details of the certificate file named by the first argument, then the encryption
 * algorithms of one provider. When a second argument is given, it also signs in to the kiwi object
 * with that argument as the user id. Every object comes from ComHost.Create. The exit code is 1
 * when no argument is given or the certificate fails to load, and 0 otherwise.
 */
using System;
using AxCHILKATCERTIFICATELib;
using AxkiwiPluginLib;

/// <summary>
/// A caller of the two libraries: reads a certificate, lists a provider's encryption algorithms
/// and, given a user id, signs that user in to the kiwi plugin.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("Usage: Example.exe <certificate> [user]");
            return 1;
        }

        AxChilkatCert certificate = ComHost.Create<AxChilkatCert>();
        // Only a result of exactly 1 counts as a loaded certificate. Any other value prints
        // LastErrorText and ends the run with exit code 1, before the provider object is made.
        if (certificate.LoadFromFile(args[0]) != 1)
        {
            Console.WriteLine(certificate.LastErrorText);
            return 1;
        }
        Console.WriteLine("Subject:    " + certificate.SubjectDN);
        Console.WriteLine("Issuer:     " + certificate.IssuerDN);
        Console.WriteLine("Serial:     " + certificate.SerialNumber);
        Console.WriteLine("Valid from: " + certificate.ValidFromStr);
        Console.WriteLine("Valid to:   " + certificate.ValidToStr);
        Console.WriteLine("SHA-1:      " + certificate.Sha1Thumbprint);
        Console.WriteLine("Expired:    " + (certificate.Expired == 1 ? "yes" : "no"));
        Console.Write(certificate.ExportPublicKey().GetOpenSslPem());

        AxChilkatCSP csp = ComHost.Create<AxChilkatCSP>();
        int success = 0;
        // The provider is named before Initialize is called, and NumEncryptAlgorithms is read only
        // after both calls. The results held in success and returned by Initialize are not
        // checked.
        csp.SetProviderMicrosoftEnhanced(ref success);
        csp.Initialize();
        Console.WriteLine(csp.ProviderName + " encrypts with:");
        for (int index = 0; index < csp.NumEncryptAlgorithms; index++)
        {
            Console.WriteLine("  " + csp.NthEncryptionAlgorithm(index) + " (" + csp.NthEncryptionNumBits(index) + " bits)");
        }

        // args[1] is passed as the user id together with a fixed token. With only one argument
        // this block is skipped, and the run still ends with 0.
        if (args.Length > 1)
        {
            AxKiwiObject kiwi = ComHost.Create<AxKiwiObject>();
            kiwi.launchApp();
            kiwi.setAccessToken("example-token", args[1]);
            Console.WriteLine("Signed in:  " + kiwi.getUserID());
        }
        return 0;
    }
}
