// Stand-in for the design-time types of the vendored library (its design assembly, not present):
// interfaces and attributes the present controls name, and the two property editors. There is no
// designer host here; the editors are the plain base editor.
namespace Infragistics.WebUI.Design
{
	using System;
	using System.Drawing.Design;

	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}

	/// <summary>
	/// Names the arguments a client-side event handler receives.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments
		{
			get { return arguments; }
		}
	}

	/// <summary>
	/// The XML namespace of the control's markup schema.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get { return targetNamespace; }
		}
	}

	public class FilePathUIEditor : UITypeEditor
	{
	}

	public class ClassUIEditor : UITypeEditor
	{
	}
}
