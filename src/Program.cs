/*
 * Adds the certificate file named by the first command-line argument to the local machine's
 * trusted root store, showing cryptographic failures in a message box.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System;


namespace InstallCert
{
    class Program
    {
        static void InstallCertificate(string cerFileName)
        {
            try
            {
                X509Certificate2 certificate = new X509Certificate2(cerFileName);
                // The LocalMachine Root store is shared by every user, so writing to it normally
                // needs administrator rights.
                X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
                store.Close();
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                var title = "Certificate Install Failed";
                // Only CryptographicException, such as from invalid certificate data, is reported
                // here; other exceptions propagate.
                MessageBox.Show(ex.Message
                    , title
                    , MessageBoxButtons.OK);
            }
        }

        static void Main(string[] args)
        {
            // Arguments after the first are ignored.
            if (args.Length < 1)
            {
                Console.WriteLine("Usage: InstallCert file.cer");
                return;
            }

            var filename = args[0];
            InstallCertificate(filename);
        }
    }
}
