/*
 * Validates a DataSet's XML against an XSD schema, then runs an optional caller-supplied
 * validator, and returns every error found. The static ValidationManager methods load the schema
 * from a URL, a string or a stream, and each creates a fresh Validator. The Validator serializes
 * the data, reads it through a schema-validating reader, stores each validation event in a list
 * and forwards it to the caller's callback.
 */
using System.Collections;
using System.Xml.Schema;
using System.Data;
using System.IO;
using System.Xml;

namespace JaltaZo
{
	/// <summary>
	/// Summary description for ValidationManager.
	/// </summary>
	public class ValidationManager
	{
		public delegate void ErrorEventDelegate(ValidationEventArgs e);
		/// <summary>
		/// The array this returns is appended after the schema errors, so it must not be null,
		/// because AddRange would throw.
		/// </summary>
		public delegate ValidationEventArgs[] CustomValidatorDelegate(DataSet data, ErrorEventDelegate errorEventFunction, object customData);

		public ValidationManager()
		{
		}

		public static ValidationEventArgs[] ValidateFromUrl(DataSet data, string xsdSchemaFileUrl, ErrorEventDelegate errorEventFunction, CustomValidatorDelegate customValidator, object customData)
		{									    
			ValidationEventArgs[] generatedErrors;

			XmlTextReader reader = new XmlTextReader(xsdSchemaFileUrl);
			XmlSchema xsdSchema = XmlSchema.Read(reader, null);

			// A new Validator per call keeps the error list of one validation out of the next,
			// since the list lives in the instance.
			Validator objValidator = new Validator();
			generatedErrors = objValidator.Validate(data, xsdSchema, errorEventFunction, customValidator, customData);
			reader.Close();
			return generatedErrors;
		}

		public static ValidationEventArgs[] Validate(DataSet data, string xsdSchemaContets, ErrorEventDelegate errorEventFunction, CustomValidatorDelegate customValidator, object customData)
		{									    
			ValidationEventArgs[] generatedErrors;

			StringReader reader = new StringReader(xsdSchemaContets);
			XmlSchema xsdSchema = XmlSchema.Read(reader, null);

			Validator objValidator = new Validator();
			generatedErrors = objValidator.Validate(data, xsdSchema, errorEventFunction, customValidator, customData);
			reader.Close();
			return generatedErrors;
		}

		public static ValidationEventArgs[] Validate(DataSet data, Stream xsdSchemaStream, ErrorEventDelegate errorEventFunction, CustomValidatorDelegate customValidator, object customData)
		{									    
			ValidationEventArgs[] generatedErrors;

			// The stream is neither closed nor rewound here, so the caller keeps ownership of it.
			XmlSchema xsdSchema = XmlSchema.Read(xsdSchemaStream, null);

			Validator objValidator = new Validator();
			generatedErrors = objValidator.Validate(data, xsdSchema, errorEventFunction, customValidator, customData);
			return generatedErrors;
		}
	}

	class Validator
	{
		private ArrayList _GeneratedErrors;
		private ValidationManager.ErrorEventDelegate _ErrorEventFunction;

		public Validator()
		{
			_GeneratedErrors = new ArrayList();
		}

		public ValidationEventArgs[] Validate(DataSet data, XmlSchema xsdSchema, ValidationManager.ErrorEventDelegate errorEventFunction, ValidationManager.CustomValidatorDelegate customValidator, object customData)
		{
			string originalNamespaceName = data.Namespace;
			// GetXml turns the current DataSet contents into a string, which the reader then
			// parses as one complete document.
			XmlValidatingReader xmlReader = new XmlValidatingReader(data.GetXml(), XmlNodeType.Document, null);
			xmlReader.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandlerFunction);	

			xmlReader.Schemas.Add(xsdSchema);											 
			xmlReader.ValidationType = ValidationType.Schema;

			// This is set before reading because the handler checks it on each event, and draining
			// Read is what drives validation.
			_ErrorEventFunction = errorEventFunction;
			while (xmlReader.Read());

			data.Namespace = originalNamespaceName;
			if (customValidator != null)
			{
				ValidationEventArgs[] customValidationErrors = customValidator(data, errorEventFunction, customData);
				_GeneratedErrors.AddRange(customValidationErrors);
			}
			// With no errors at all this returns an empty typed array rather than null.
			return (ValidationEventArgs[]) _GeneratedErrors.ToArray( typeof(ValidationEventArgs) );
		}

		/// <summary>
		/// Every event, including warnings, is kept and also passed to the callback when one was
		/// given.
		/// </summary>
		public void ValidationEventHandlerFunction(object sender, ValidationEventArgs e)
		{
			_GeneratedErrors.Add(e);
			if (_ErrorEventFunction != null)
			{
				_ErrorEventFunction(e);
			}		
		}
	}
}
