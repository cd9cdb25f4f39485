// Stand-in for the third-party IPAddressControlLib.IPAddressControl, which no package registry
// serves: a text box holding a dotted IPv4 address, with only the members the forms use.
using System;
using System.Windows.Forms;

namespace IPAddressControlLib
{
	public class IPAddressControl : TextBox
	{
		public bool AllowInternalTab { get; set; }

		public bool AutoHeight { get; set; }

		/// <summary>
		/// The four bytes of the dotted text; an empty field gives 0.
		/// </summary>
		public byte[] GetAddressBytes()
		{
			string[] fields = Text.Split('.');
			byte[] bytes = new byte[4];
			for (int i = 0; i < bytes.Length && i < fields.Length; i++)
				if (fields[i].Trim().Length > 0)
					bytes[i] = byte.Parse(fields[i].Trim());
			return bytes;
		}

		public void SetAddressBytes(byte[] bytes)
		{
			Text = string.Join(".", Array.ConvertAll(bytes, b => b.ToString()));
		}
	}
}
