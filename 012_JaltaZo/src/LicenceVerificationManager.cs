/*
 * Builds and checks RSA-signed licence keys. GenerateLicenceKey normalises licence XML, UTF-8
 * encodes and compresses it, signs the compressed bytes, and Base64-encodes the signature followed
 * by the data. Verify splits a key at the fixed signature length and checks the signature with the
 * public key. ComputeDataFromLicenceKey splits the same way and decompresses the data back to XML.
 * The remaining methods turn RSAParameters into a KeyPair XML document and back, so one key file
 * format serves both signing and checking.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.Common;

namespace JaltaZo
{
	/// <summary>
	/// Summary description for LicenceVerificationManager.
	/// </summary>
	public class LicenceVerificationManager
	{
		/// <summary>
		/// Length of the signature prefix in every key: GenerateLicenceKey writes the data at this
		/// offset and both readers split here, so it must equal the RSA signature length, which is
		/// the modulus size in bytes (128 for a 1024-bit key).
		/// </summary>
		private static int SignatureLengthInBytes
		{
			get { return 128; }
		}

		public static string GenerateLicenceKey(string strData, RSAParameters keyInfo)
		{
			byte[] arrRawData;
			byte[] arrCompressedData;
			byte[] arrSignature;
			byte[] arrSignedData;

			// Signed bytes then ignore insignificant whitespace and comments; LoadXml throws
			// XmlException on text that is not well-formed XML.
			string strXmlDataWithoutWhitespaceAndComments = RemoveWhitespaceAndCommentsFromXml(strData);

			arrRawData = LicenceDataEncoder.GetBytes(strXmlDataWithoutWhitespaceAndComments);

			arrCompressedData = JaltaZo.Meldedex.Compression.AdaptiveHuffmanProvider.Compress(arrRawData);

			//Generate signature:
			CspParameters csp = new CspParameters();
			csp.Flags = CspProviderFlags.UseMachineKeyStore;
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(csp);
			rsa.ImportParameters(keyInfo); 
			// Signs an MD5 hash of the compressed bytes, so Verify must check those same bytes;
			// keyInfo needs its private parts here.
			arrSignature = rsa.SignData(arrCompressedData, new MD5CryptoServiceProvider());

			arrSignedData = new Byte[arrSignature.Length + arrCompressedData.Length];
			
			arrSignature.CopyTo(arrSignedData, 0);
			// Layout is signature then data. Example: a 128-byte signature and 300 compressed
			// bytes give 428 bytes, which Base64 turns into 572 characters.
			arrCompressedData.CopyTo(arrSignedData, SignatureLengthInBytes);
			return Convert.ToBase64String(arrSignedData);
		}

		public static bool Verify(string strLicenceKey, RSAParameters keyInfo)
		{
			byte[] arrSignature; 
			byte[] arrData;

			byte[] arrSignedData = Convert.FromBase64String(strLicenceKey);
			// A decoded key of 128 bytes or fewer has no data part and fails; text that is not
			// valid Base64 makes FromBase64String throw instead of returning false.
			if (arrSignedData.Length <= SignatureLengthInBytes)
			{
				return false;
			}

			int nLengthOfData = arrSignedData.Length - SignatureLengthInBytes;

			arrSignature = new byte[SignatureLengthInBytes];
			arrData = new byte[nLengthOfData];

			System.Array.Copy(arrSignedData, 0, arrSignature, 0, SignatureLengthInBytes);
			System.Array.Copy(arrSignedData, SignatureLengthInBytes, arrData, 0, nLengthOfData);

			CspParameters csp = new CspParameters();
			csp.Flags = CspProviderFlags.UseMachineKeyStore;
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(csp);
			rsa.ImportParameters(keyInfo); 
			// Only the public Modulus and Exponent are needed here; the check covers the
			// compressed data exactly as GenerateLicenceKey signed it.
			return rsa.VerifyData(arrData, new MD5CryptoServiceProvider(), arrSignature);
		}
		
		public static string ComputeDataFromLicenceKey(string strLicenceKey)
		{
			byte[] arrData;
			byte[] arrUncompressedData;

			byte[] arrSignedData = Convert.FromBase64String(strLicenceKey);

			// No signature check happens here; a decoded key shorter than 128 bytes makes this
			// negative and the allocation below throws.
			int nLengthOfData = arrSignedData.Length - SignatureLengthInBytes;

			arrData = new byte[nLengthOfData];

			System.Array.Copy(arrSignedData, SignatureLengthInBytes, arrData, 0, nLengthOfData);

			arrUncompressedData = JaltaZo.Meldedex.Compression.AdaptiveHuffmanProvider.Decompress(arrData);

			// Returns the normalised XML that was signed, not the text given to
			// GenerateLicenceKey.
			return LicenceDataEncoder.GetString(arrUncompressedData);
		}
		
		public static RSAParameters GetEncryptionKeyFromXml(string strXml)
		{		
			DataSet dsKeyXml;
			RSAParameters keyInfo;
			
			dsKeyXml = new DataSet();
			StringReader objReader = new StringReader(strXml);
			// ReadXml infers a PublicKey table whose Modulus and Exponent child elements become
			// columns; without that element Tables["PublicKey"] is null and the next line throws.
			dsKeyXml.ReadXml(objReader);

			keyInfo = new RSAParameters();

			keyInfo.Modulus = Convert.FromBase64String(dsKeyXml.Tables["PublicKey"].Rows[0]["Modulus"].ToString());
			keyInfo.Exponent = Convert.FromBase64String(dsKeyXml.Tables["PublicKey"].Rows[0]["Exponent"].ToString());

			//Do we deserialize a private key?
			if (dsKeyXml.Tables.Contains("PrivateKey"))
			{
				keyInfo.D = Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["D"].ToString());
				keyInfo.DP = Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["DP"].ToString());
				keyInfo.DQ = Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["DQ"].ToString());
				keyInfo.InverseQ = Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["InverseQ"].ToString());
				keyInfo.P = Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["P"].ToString());
				keyInfo.Q =  Convert.FromBase64String(dsKeyXml.Tables["PrivateKey"].Rows[0]["Q"].ToString());
			}
			
			return keyInfo;
		}

		public static RSAParameters GetEncryptionKeyFromXmlFile(string strXmlFile)
		{
			XmlDocument objKeyXmlDoc = new XmlDocument();
			objKeyXmlDoc.XmlResolver = null;
			objKeyXmlDoc.Load(strXmlFile);

			return GetEncryptionKeyFromXml(objKeyXmlDoc.OuterXml);
		}

		public static string GetXmlFromEncryptionKey(RSAParameters keyInfo)
		{
			DataRowCollection colRows;
			DataSet dsKeyXml;
			
			// The DataSet name becomes the root element, and each row becomes an element named
			// after its table with one child per column, which is the shape
			// GetEncryptionKeyFromXml reads back.
			dsKeyXml = new DataSet("KeyPair");
			dsKeyXml.Tables.Add("PublicKey");
			dsKeyXml.Tables[0].Columns.Add("Modulus");
			dsKeyXml.Tables[0].Columns.Add("Exponent");

			colRows = dsKeyXml.Tables[0].Rows;
			colRows.Add(new object[]{Convert.ToBase64String(keyInfo.Modulus), 
										Convert.ToBase64String(keyInfo.Exponent)});

			//Do we serialize a private key?
			if (keyInfo.D !=null && keyInfo.D.Length > 0)
			{
				dsKeyXml.Tables.Add("PrivateKey");
				dsKeyXml.Tables[1].Columns.Add("D");
				dsKeyXml.Tables[1].Columns.Add("DP");
				dsKeyXml.Tables[1].Columns.Add("DQ");
				dsKeyXml.Tables[1].Columns.Add("InverseQ");
				dsKeyXml.Tables[1].Columns.Add("P");
				dsKeyXml.Tables[1].Columns.Add("Q");

				colRows = dsKeyXml.Tables[1].Rows;
				colRows.Add(new object[]{Convert.ToBase64String(keyInfo.D), 
											Convert.ToBase64String(keyInfo.DP),
											Convert.ToBase64String(keyInfo.DQ),
											Convert.ToBase64String(keyInfo.InverseQ),
											Convert.ToBase64String(keyInfo.P),
											Convert.ToBase64String(keyInfo.Q)});
			}
			return dsKeyXml.GetXml();
		}

		public static void WriteEncryptionKeyToXmlFile(RSAParameters keyInfo, string strXmlFile)
		{
			string Value = GetXmlFromEncryptionKey(keyInfo);

			StreamWriter sw = File.CreateText(strXmlFile);
			sw.Write(Value);
			sw.Close();
		}

		private static string RemoveWhitespaceAndCommentsFromXml(string strXmlData)
		{
			XmlDocument objXmlTest = new XmlDocument();
			objXmlTest.XmlResolver = null;
			objXmlTest.PreserveWhitespace = false;
			objXmlTest.LoadXml(strXmlData);

			//remove comments:
			bool fRemovedNode = RemoveCommentFromXmlNode(objXmlTest);
			// Each call removes at most one comment and returns, since removing a child during
			// foreach would disturb the enumeration; three comments take four calls, the last
			// finding none.
			while (fRemovedNode)
			{
				fRemovedNode = RemoveCommentFromXmlNode(objXmlTest);
			}

			return objXmlTest.OuterXml;
		}

		private static bool RemoveCommentFromXmlNode(XmlNode objNode)
		{
			if (objNode.NodeType == XmlNodeType.Comment)
			{
				if (objNode.ParentNode != null)
				{
					objNode.ParentNode.RemoveChild(objNode);
					return true;
				}
			}
			else
			{
				foreach (XmlNode objChildNode in objNode)
				{
					if (RemoveCommentFromXmlNode(objChildNode))
					{
						return true;						
					}
				}
			}

			return false;
		}

		private static Encoding LicenceDataEncoder
		{
			get { return new System.Text.UTF8Encoding(); }
		}
	}
}
