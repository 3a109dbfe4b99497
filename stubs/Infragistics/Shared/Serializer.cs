// Stand-in for the preset serialization of the vendored library (source not present). A preset is an XML
// document holding the control's simple public properties (strings, numbers, booleans, enums, units,
// colours): SavePreset writes them, LoadPreset sets them back.
namespace Infragistics.WebUI.Util.Serialization
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Reflection;
	using System.Xml;

	public interface ISupportPresetSerialization
	{
		XmlDocument FilterDocument { get; }
	}

	public enum PresetType
	{
		All
	}

	public sealed class Serializer
	{
		private Serializer()
		{
		}

		public static void SavePreset(object control, string filePath, string name, string desc, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(filePath))
				SavePreset(control, writer, name, desc, presetType);
		}

		public static void SavePreset(object control, Stream stream, string name, string desc, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream);
			SavePreset(control, writer, name, desc, presetType);
			writer.Flush();
		}

		public static void SavePreset(object control, TextWriter writer, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			root.SetAttribute("Name", name);
			root.SetAttribute("Description", desc);
			root.SetAttribute("Type", presetType.ToString());
			doc.AppendChild(root);
			foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(control))
			{
				if (p.IsReadOnly || !p.Converter.CanConvertFrom(typeof(string)) || !p.ShouldSerializeValue(control))
					continue;
				XmlElement e = doc.CreateElement("Property");
				e.SetAttribute("Name", p.Name);
				e.SetAttribute("Value", p.Converter.ConvertToInvariantString(p.GetValue(control)));
				root.AppendChild(e);
			}
			doc.Save(writer);
		}

		public static void LoadPreset(object control, string filePath, bool reset)
		{
			using (StreamReader reader = new StreamReader(filePath))
				LoadPreset(control, reader, reset);
		}

		public static void LoadPreset(object control, Stream stream, bool reset)
		{
			LoadPreset(control, new StreamReader(stream), reset);
		}

		public static void LoadPreset(object control, TextReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			if (reset)
			{
				MethodInfo m = control.GetType().GetMethod("Reset", Type.EmptyTypes);
				if (m != null)
					m.Invoke(control, null);
			}
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(control);
			foreach (XmlElement e in doc.DocumentElement.SelectNodes("Property"))
			{
				PropertyDescriptor p = props[e.GetAttribute("Name")];
				if (p != null && !p.IsReadOnly)
					p.SetValue(control, p.Converter.ConvertFromInvariantString(e.GetAttribute("Value")));
			}
		}
	}
}
