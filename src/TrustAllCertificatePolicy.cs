/*
 * Certificate callback for the ICertificatePolicy interface. It accepts a server certificate only
 * when the reported problem code is zero, so any reported validation problem rejects the
 * connection.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using System.Web;
using dal;

namespace norneto
{
    public class TrustAllCertificatePolicy : ICertificatePolicy
    {
        public TrustAllCertificatePolicy() { }

        public bool CheckValidationResult(ServicePoint sp, X509Certificate cert, WebRequest req, int problem)
        {
            return problem == 0;
        }


    }



}
