// Small replacement for the EU DSS library's CAdES signing classes that WSLib calls (no package is served).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Oiw;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using EU.Europa.EC.Markt.Dss.Signature.Encapsulator;
using Attribute = Org.BouncyCastle.Asn1.Cms.Attribute;
using PkcsObjectIdentifiers = Org.BouncyCastle.Asn1.Pkcs.PkcsObjectIdentifiers;

namespace EU.Europa.EC.Markt.Dss
{
    public enum SignatureAlgorithm { RSA }

    public enum DigestAlgorithm { SHA1, SHA256 }
}

namespace EU.Europa.EC.Markt.Dss.Signature
{
    public enum SignatureFormat { CAdES_BES }

    public enum SignaturePackaging { ENVELOPING }

    public class SignatureParameters
    {
        public SignatureAlgorithm SignatureAlgorithm { get; set; }
        public SignatureFormat SignatureFormat { get; set; }
        public DigestAlgorithm DigestAlgorithm { get; set; }
        public SignaturePackaging SignaturePackaging { get; set; }
        public Org.BouncyCastle.X509.X509Certificate SigningCertificate { get; set; }
        public DateTime SigningDate { get; set; }
    }

    public class Document
    {
        private readonly byte[] data;

        public Document(byte[] data)
        {
            this.data = data;
        }

        public Stream OpenStream()
        {
            return new MemoryStream(data, false);
        }
    }

    public class FileDocument : Document
    {
        public FileDocument(string path) : base(File.ReadAllBytes(path))
        {
        }
    }
}

namespace EU.Europa.EC.Markt.Dss.Signature.Encapsulator
{
    public static class CmsSignedDataEncapsulator
    {
        public static byte[] ReadAll(Document document)
        {
            using (Stream s = document.OpenStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static AlgorithmIdentifier DigestAlgorithmId(DigestAlgorithm digest)
        {
            return digest == DigestAlgorithm.SHA256
                ? new AlgorithmIdentifier(NistObjectIdentifiers.IdSha256, DerNull.Instance)
                : new AlgorithmIdentifier(OiwObjectIdentifiers.IdSha1, DerNull.Instance);
        }

        public static Asn1Set SignedAttributes(byte[] content, SignatureParameters parameters)
        {
            Org.BouncyCastle.X509.X509Certificate cert = parameters.SigningCertificate;
            string digestName = parameters.DigestAlgorithm == DigestAlgorithm.SHA256 ? "SHA-256" : "SHA-1";
            IssuerSerial issuerSerial = new IssuerSerial(new GeneralNames(new GeneralName(cert.IssuerDN)), new DerInteger(cert.SerialNumber));
            byte[] certHash = DigestUtilities.CalculateDigest(digestName, cert.GetEncoded());
            Attribute signingCertificate = parameters.DigestAlgorithm == DigestAlgorithm.SHA256
                ? new Attribute(PkcsObjectIdentifiers.IdAASigningCertificateV2, new DerSet(new SigningCertificateV2(new EssCertIDv2(certHash, issuerSerial))))
                : new Attribute(PkcsObjectIdentifiers.IdAASigningCertificate, new DerSet(new SigningCertificate(new EssCertID(certHash, issuerSerial))));
            return new DerSet(new Asn1EncodableVector(
                new Attribute(CmsAttributes.ContentType, new DerSet(CmsObjectIdentifiers.Data)),
                new Attribute(CmsAttributes.SigningTime, new DerSet(new Org.BouncyCastle.Asn1.Cms.Time(parameters.SigningDate))),
                new Attribute(CmsAttributes.MessageDigest, new DerSet(new DerOctetString(DigestUtilities.CalculateDigest(digestName, content)))),
                signingCertificate));
        }

        public static byte[] Encapsulate(byte[] content, SignatureParameters parameters, byte[] signatureValue)
        {
            Org.BouncyCastle.X509.X509Certificate cert = parameters.SigningCertificate;
            AlgorithmIdentifier digestAlgorithm = DigestAlgorithmId(parameters.DigestAlgorithm);
            SignerInfo signerInfo = new SignerInfo(
                new SignerIdentifier(new IssuerAndSerialNumber(cert.IssuerDN, cert.SerialNumber)),
                digestAlgorithm,
                SignedAttributes(content, parameters),
                new AlgorithmIdentifier(PkcsObjectIdentifiers.RsaEncryption, DerNull.Instance),
                new DerOctetString(signatureValue),
                null);
            SignedData signedData = new SignedData(
                new DerSet(digestAlgorithm),
                new ContentInfo(CmsObjectIdentifiers.Data, new DerOctetString(content)),
                new DerSet(cert.CertificateStructure),
                null,
                new DerSet(signerInfo));
            return new ContentInfo(CmsObjectIdentifiers.SignedData, signedData).GetEncoded(Asn1Encodable.Der);
        }
    }
}

namespace EU.Europa.EC.Markt.Dss.Signature.Cades
{
    public class CAdESService
    {
        public Stream ToBeSigned(Document document, SignatureParameters parameters)
        {
            return new MemoryStream(CmsSignedDataEncapsulator.SignedAttributes(CmsSignedDataEncapsulator.ReadAll(document), parameters).GetEncoded(Asn1Encodable.Der));
        }

        public Document SignDocument(Document document, SignatureParameters parameters, byte[] signatureValue)
        {
            return new Document(CmsSignedDataEncapsulator.Encapsulate(CmsSignedDataEncapsulator.ReadAll(document), parameters, signatureValue));
        }
    }
}

namespace EU.Europa.EC.Markt.Dss.Signature.Token
{
    public class MSCAPISignatureToken
    {
        public X509Certificate2 Cert { get; set; }

        public IList<AsymmetricAlgorithm> GetKeys()
        {
            return new List<AsymmetricAlgorithm> { Cert.PrivateKey };
        }

        public byte[] Sign(Stream stream, DigestAlgorithm digestAlgorithm, AsymmetricAlgorithm key)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ((RSA)key).SignData(ms.ToArray(), digestAlgorithm == DigestAlgorithm.SHA256 ? HashAlgorithmName.SHA256 : HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
        }
    }
}
