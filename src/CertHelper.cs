/*
 * Installs the certificate file "Sample Issuer.cer" from a given folder into the current user's
 * personal store and the local machine's trusted root store. It returns true when it succeeds.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO;


namespace norneto
{
    public class CertHelper
    {
        //安装证书
        public static bool ImportCert(string path)
        {
            // A backslash is added before the file name, so pass the folder without a trailing
            // separator. If the file is missing, a message is shown and false is returned before
            // any store is opened.
            if (!File.Exists(path + "\\Sample Issuer.cer"))
            {
                MessageBoxJ.Show("缺少证书文件!");
                return false;
            }
            try
            {
                X509Certificate2 Cert = new X509Certificate2(path + "\\Sample Issuer.cer");
                //安装证书到PC
                if (Cert != null)
                {
                    //安装到个人上
                    X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite);
                    if (!store.Certificates.Contains(Cert))
                    {
                        store.Add(Cert);
                    }
                    //安装到受信任的根证书机构上
                    X509Store storez = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                    storez.Open(OpenFlags.ReadWrite);
                    if (!storez.Certificates.Contains(Cert))
                    {
                        storez.Add(Cert);
                    }
                }

                return true;
            }
            catch
            {
                // Any exception lands here, including being refused write access to the machine
                // Root store. The message then asks the user to run as administrator.
                MessageBoxJ.Show("请以管理员身份运行此软件");
                return false;
            }

        }

    }
}
