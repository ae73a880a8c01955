/*
 * Loads a .mo catalog into an ordinal dictionary. Read checks the magic bytes and revision, then
 * reads the header's table offsets. It collects length and offset pairs for originals and
 * translations, then seeks to each string and decodes it as UTF-8. T and TC look up plain or
 * context-qualified keys and return the input when nothing matches.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Utiles.Gettext
{
	public class MoReader : ITranslator
	{
		/// <summary>
		/// Null until Read succeeds, so T and TC require Read first.
		/// </summary>
		public Dictionary<string, string> traduccion;
		private int _offsetOriginal;
		private int _offsetTraduccion;

		public void Read(string path)
		{
			FileStream fs = File.OpenRead(path);
			try
			{
				byte[] buffer = new byte[1024];
				fs.Read(buffer, 0, 4);
				// Bytes de 12 04 95 are the .mo magic stored little-endian, the order BinaryReader
				// uses; the reversed, big-endian order is rejected.
				if (buffer[0] == 0xde &&
					buffer[1] == 0x12 &&
					buffer[2] == 0x04 &&
					buffer[3] == 0x95)
				{
				}
				else if (buffer[0] == 0x95 &&
						 buffer[1] == 0x04 &&
						 buffer[2] == 0x12 &&
						 buffer[3] == 0xde)
					throw new Exception("Formato no soportado");
				var reader = new BinaryReader(fs, Encoding.UTF8);
				int revisionMajor = reader.ReadInt16();
				int revisionMinor = reader.ReadInt16();
				// The revision word is read as two 16-bit halves, and either half above 1 is
				// rejected.
				if (revisionMajor > 1 || revisionMinor > 1)
					throw new Exception("Versión del fichero no soportada");
				int totalRegistros = reader.ReadInt32();
				_offsetOriginal = reader.ReadInt32();
				_offsetTraduccion = reader.ReadInt32();
				int tamanoTablaHash= reader.ReadInt32();
				int offsetHash= reader.ReadInt32();
				fs.Seek(_offsetOriginal, SeekOrigin.Begin);
				// Column 0 holds a string's byte length and column 1 its absolute file offset; for
				// example, entry (5, 28) reads 5 bytes at byte 28.
				var worigins = new int[totalRegistros, 2];
				for (int i = 0; i < totalRegistros; i++)
				{
					worigins[i, 0] = reader.ReadInt32();
					worigins[i, 1] = reader.ReadInt32();
				}
				fs.Seek(_offsetTraduccion, SeekOrigin.Begin);
				var wtransl = new int[totalRegistros, 2];
				for (int i = 0; i < totalRegistros; i++)
				{
					wtransl[i, 0] = reader.ReadInt32();
					wtransl[i, 1] = reader.ReadInt32();
				}

				// Add throws on a duplicate msgid, and the catch below wraps that error.
				traduccion = new Dictionary<string, string>(totalRegistros, StringComparer.Ordinal);
				var utf8 = (UTF8Encoding) Encoding.UTF8;
				for (int i = 0; i < totalRegistros; ++i)
				{
					fs.Seek(worigins[i, 1], SeekOrigin.Begin);
					var msgid = utf8.GetString(reader.ReadBytes(worigins[i, 0]));
					fs.Seek(wtransl[i, 1], SeekOrigin.Begin);
					var tstr = utf8.GetString(reader.ReadBytes(wtransl[i, 0]));
					traduccion.Add(msgid, tstr);
				}

			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a plain Exception whose message embeds ex.ToString().
				throw new Exception("Error leyengo fichero MO: " + ex);
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}
		public string T(string original)
		{
			string traducido;
			if (traduccion.TryGetValue(original, out traducido))
				return traducido;
			return original;
		}
		public string TC(string original, string context)
		{
			string traducido;
			// Context and original are joined by 0x04, so context "menu" with original "Open"
			// looks up "menu\x04Open".
			if (traduccion.TryGetValue(context + '\x04' + original, out traducido))
				return traducido;
			return original;
		}

	}
}
