/*
 * Raised when a required registry value is missing; it keeps the key name and the value name along
 * with the message.
 */
using System;

namespace SL_Switcher
{
	public class BadMetadataException : Exception
	{
		string m_path;
		string m_field;

		public BadMetadataException(string path, string field, string message) : base(message)
		{
			m_field = field;
			m_path = path;
		}

		public string Path
		{
			get
			{
				return m_path;
			}
		}

		public string Field
		{
			get
			{
				return m_field;
			}
		}
	}
}
