/*
 * Defines an exception for feed errors that turns five numeric codes, 230 through 234, into fixed
 * English messages, building the message text only when first asked for and keeping it for later
 * calls.
 */
namespace nsoftware.core
{
	using System;

	internal class RssException:ipw61cs
	{
		internal RssException(int code):base(code, null)
		{
		}

		internal RssException(int code, j2cs.ipw61aa message):base(code, message)
		{
		}

		public override j2cs.ipw61aa a()
		{
			// The text is built only while h is still null, so later calls return the stored
			// value.
			if (h == null)
			{
				switch (g)
				{
						
					case InvalidVersion: 
						h = j2cs.ipw61aa.a("Invalid RSS version.");
						break;
						
					case NegativeArraySize: 
						h = j2cs.ipw61aa.a("Array size cannot be negative.");
						break;
						
					case InvalidArrayIndex: 
						h = j2cs.ipw61aa.a("Invalid array index.");
						break;
						
					case InvalidPropertyName: 
						h = j2cs.ipw61aa.a("Invalid property name.");
						break;
						
					case MissingRequiredField: 
						h = j2cs.ipw61aa.a("A field required by the current feed version is missing.");
						break;
						
					// Codes outside 230 to 234 are handed to the base implementation.
					default: 
						base.a();
						break;
					
				}
			}
			return h;
		}
		public const int InvalidVersion = 230;
		public const int NegativeArraySize = 231;
		public const int InvalidArrayIndex = 232;
		public const int InvalidPropertyName = 233;
		public const int MissingRequiredField = 234;
	}
}
