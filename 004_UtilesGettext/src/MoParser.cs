/*
 * Parse reads leading 32-bit header words from a stream and rejects a nonzero second word.
 * ParseIntoDictionary gives Parse a dictionary-backed requestor and returns that requestor.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Utiles.Gettext
{
	internal class MoParser {
		public void Parse (Stream reader, IGettextParserRequestor requestor) {
			var br = new BinaryReader(reader);
			var word = br.ReadUInt32();
			// The first word is overwritten unread, and the second (the format revision) must be
			// zero.
			word = br.ReadUInt32();
			if (word != 0)
				throw new Exception("Fichero .MO no soportado");
			// total number of strings
			word = br.ReadUInt32();
			br.ReadUInt32();
			br.ReadUInt32();
		}

		public Dictionary<string, string> ParseIntoDictionary (Stream reader) {
			var requestor = new DictionaryGettextParserRequestor ();
			Parse (reader, requestor);
			return requestor;
		}
	}

	public class DictionaryGettextParserRequestor : Dictionary<string, string>, IGettextParserRequestor {
		public void Handle (string key, string value) {
			// The indexer overwrites, so a repeated key keeps its last value instead of throwing.
			this [key] = value;
		}
	}
}
