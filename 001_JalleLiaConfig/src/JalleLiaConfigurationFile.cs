/*
 * Reads and writes a device configuration as XML. A JalleLiaConfiguration root holds a SpecVersion
 * block, with the firmware version number and two flags, and a Settings block whose
 * BinarySettingsBase64 element carries the raw settings bytes and their Length. Save writes that
 * shape from Configuracion.GetData. Load walks the XML forward-only using nesting flags, then
 * builds a Configuracion for the version it read and hands the bytes and flags to LoadData. The
 * two flags must agree on both sides, since Save passes them to GetData and Load passes them to
 * LoadData.
 */
using System;
using System.IO;
using System.Xml;
using Utiles.JalleLia;

namespace JalleLiaConfig
{
    public class JalleLiaConfigurationFile
    {
        #region Constantes

        private const string XmlElementNameJalleLiaConfiguration = "JalleLiaConfiguration";
        private const string XmlElementNameSpecVersion = "SpecVersion";
        private const string XmlElementNameSpecVersion_FirmwareVersion = "FirmwareVersion";
        private const string XmlElementNameSpecVersion_IncludesSerialNumber = "IncludesSerialNumber";
        private const string XmlElementNameSpecVersion_IncludesRfAddresses = "IncludesRfAddresses";
        private const string XmlElementNameFileVersion = "FileVersion";
        private const string XmlElementNameSettings = "Settings";
        private const string XmlElementNamePointerSpeed = "PointerSpeed";
        private const string XmlElementNameMovementInputLatchTime = "MovementInputLatchTime";
        private const string XmlElementNameClickInputLatchTime = "ClickInputLatchTime";
        private const string XmlElementNameActionInputA = "ActionInputA";
        private const string XmlElementNameActionInputB = "ActionInputB";
        private const string XmlElementNameActionInputC = "ActionInputC";
        private const string XmlElementNameActionInputD = "ActionInputD";

        private const string XmlElementValueActionLeftClick = "LeftClick";
        private const string XmlElementValueActionDoubleLeftClick = "DoubleLeftClick";
        private const string XmlElementValueActionRightClick = "RightClick";
        private const string XmlElementValueActionDragDrop = "DragDrop";
        private const string XmlElementValueActionCancelDragDrop = "CancelDragDrop";

        /// <summary>
        /// The Length attribute on this element gives the byte count that Load uses to size its
        /// buffer before decoding the Base64 content.
        /// </summary>
        private const string XmlElementNameBinarySettingsBase64 = "BinarySettingsBase64";
        private const string XmlAttributeNameBinarySettingsBase64Length = "Length";

        // Mando settings
        private const string XmlElementNameDwellTime = "DwellTime";
        private const string XmlElementNameAntiRepeatClickTime = "AntiRepeatClickTime";
        private const string XmlElementNameRotate = "Rotate";
        private const string XmlElementValueRotation0 = "Rotation0";
        private const string XmlElementValueRotation90 = "Rotation90";
        private const string XmlElementValueRotation180 = "Rotation180";
        private const string XmlElementValueRotation270 = "Rotation270";
        private const string XmlElementNameInvert = "Invert";
        private const string XmlElementNameLimitedMotion = "LimitedMotion";
        private const string XmlElementNameAcceleration = "Acceleration";

        #endregion

        #region Public static properties

        #endregion

        #region Private static methods

        #endregion

        #region Public static methods

        /// <summary>
        /// Parses the XML in one forward pass; the out flags report what SpecVersion said. It
        /// throws when FirmwareVersion is missing, negative or not a ConfigurationVersion value, or
        /// when no BinarySettingsBase64 with a Length attribute was found; non-numeric or
        /// non-boolean element text makes Convert throw.
        /// </summary>
        public static JalleLia.Configuracion Load(TextReader textReader, out bool includesSerialNumber, out bool includesRfAddresses)
        {
            // Both flags stay false when the file has no matching elements, and are passed to
            // LoadData in that state.
            includesSerialNumber = includesRfAddresses = false;

            // These flags track the reader's position. SpecVersion and Settings only count as
            // sections inside the root, and at most one of them is open at a time, since a section
            // start tag is only recognised while neither is open.
            bool readingJalleLiaConfiguration = false;
            bool readingSpecVersion = false;
            bool readingMandoSettings = false;

            byte[] bif = null;
            // -1 marks a version that was never read; the check after the loop rejects it.
            int firmwareVersion = -1;

            var xmlReader = XmlReader.Create(textReader);

            // ReadElementContent calls consume the whole element and leave the reader on the
            // following node. skipRead makes the next iteration handle that node without calling
            // Read, which would otherwise skip past it.
            bool skipRead = false;
            while (!xmlReader.EOF && (skipRead || xmlReader.Read()))
            {
                skipRead = false;

                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (readingJalleLiaConfiguration)
                        {
                            if (readingSpecVersion)
                            {
                                if (string.Equals(xmlReader.LocalName, XmlElementNameSpecVersion_FirmwareVersion, StringComparison.Ordinal))
                                {
                                    // Save writes this as the enum's integer value, so a version
                                    // of value 3 is written as "3" and read back as 3.
                                    firmwareVersion = Convert.ToInt32(xmlReader.ReadElementContentAsString());
                                    skipRead = true;
                                }
                                else if (string.Equals(xmlReader.LocalName, XmlElementNameSpecVersion_IncludesSerialNumber, StringComparison.Ordinal))
                                {
                                    // Convert.ToBoolean accepts the "True"/"False" text that
                                    // bool.ToString produces in Save.
                                    includesSerialNumber = Convert.ToBoolean(xmlReader.ReadElementContentAsString());
                                    skipRead = true;
                                }
                                else if (string.Equals(xmlReader.LocalName, XmlElementNameSpecVersion_IncludesRfAddresses, StringComparison.Ordinal))
                                {
                                    includesRfAddresses = Convert.ToBoolean(xmlReader.ReadElementContentAsString());
                                    skipRead = true;
                                }
                            }
                            else if (readingMandoSettings)
                            {
                                if (string.Equals(xmlReader.LocalName, XmlElementNameBinarySettingsBase64, StringComparison.Ordinal))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        if (xmlReader.MoveToAttribute(XmlAttributeNameBinarySettingsBase64Length))
                                        {
                                            // The buffer is sized from the Length attribute, and
                                            // MoveToElement returns from the attribute to the
                                            // element so its content can be decoded. Without the
                                            // attribute the element is passed over and bif stays
                                            // null.
                                            bif = new byte[Convert.ToInt32(xmlReader.Value)];
                                            xmlReader.MoveToElement();
                                            xmlReader.ReadElementContentAsBase64(bif, 0, bif.Length);
                                            skipRead = true;
                                        }
                                    }
                                }
                                else if (string.Equals(xmlReader.LocalName, XmlElementNamePointerSpeed))
                                { }
                                else if (string.Equals(xmlReader.LocalName, XmlElementNameMovementInputLatchTime))
                                { }
                            }
                            else
                            {
                                if (string.Equals(xmlReader.LocalName, XmlElementNameSpecVersion, StringComparison.Ordinal))
                                {
                                    readingSpecVersion = true;
                                }
                                else if (string.Equals(xmlReader.LocalName, XmlElementNameSettings, StringComparison.Ordinal))
                                {
                                    readingMandoSettings = true;
                                }
                            }
                        }
                        else
                        {
                            if (string.Equals(xmlReader.LocalName, XmlElementNameJalleLiaConfiguration, StringComparison.Ordinal))
                            {
                                readingJalleLiaConfiguration = true;
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        if (readingJalleLiaConfiguration)
                        {
                            if (readingSpecVersion)
                            {
                                // An end tag only closes the section that is currently open; end
                                // tags of child elements change nothing.
                                if (string.Equals(xmlReader.LocalName, XmlElementNameSpecVersion, StringComparison.Ordinal))
                                {
                                    readingSpecVersion = false;
                                }
                            }
                            else if (readingMandoSettings)
                            {
                                if (string.Equals(xmlReader.LocalName, XmlElementNameSettings, StringComparison.Ordinal))
                                {
                                    readingMandoSettings = false;
                                }
                            }
                            else
                            {
                                if (string.Equals(xmlReader.LocalName, XmlElementNameJalleLiaConfiguration, StringComparison.Ordinal))
                                {
                                    readingJalleLiaConfiguration = false;
                                }
                            }
                        }
                        break;
                }
            }

            // Enum.IsDefined rejects numbers that are not a declared ConfigurationVersion member,
            // for example 99 when no member has that value.
            if (firmwareVersion < 0 || !Enum.IsDefined(typeof(JalleLia.ConfigurationVersion),firmwareVersion))
            {
                throw new Exception("Configuration version not found");
            }

            var m = new JalleLia.Configuracion((JalleLia.ConfigurationVersion) firmwareVersion);

            if (bif == null)
            {
                throw new Exception("Data not present");
            }

            // LoadData interprets the bytes using the flags read from the file, matching how Save
            // asked GetData to produce them.
            m.LoadData(bif,includesSerialNumber,includesRfAddresses);

            return m;
        }

        /// <summary>
        /// Writes indented XML in the layout Load expects. FileVersion is always "1", and the flags
        /// are written with bool.ToString.
        /// </summary>
        public static void Save(TextWriter textWriter, JalleLia.Configuracion configuracion,bool includeSerialNumber,bool includeRfAddresses)
        {
            var xmlWriter = XmlWriter.Create(textWriter, new XmlWriterSettings { Indent = true });

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(XmlElementNameJalleLiaConfiguration);
            xmlWriter.WriteStartElement(XmlElementNameSpecVersion);
            xmlWriter.WriteElementString(XmlElementNameFileVersion, "1");
            xmlWriter.WriteElementString(XmlElementNameSpecVersion_FirmwareVersion, ((int)configuracion.Version).ToString());
            xmlWriter.WriteElementString(XmlElementNameSpecVersion_IncludesSerialNumber,includeSerialNumber.ToString());
            xmlWriter.WriteElementString(XmlElementNameSpecVersion_IncludesRfAddresses,includeRfAddresses.ToString());
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(XmlElementNameSettings);

            xmlWriter.WriteStartElement(XmlElementNameBinarySettingsBase64);
            // GetData receives the same flags that were just written into SpecVersion, so the byte
            // layout and the recorded flags agree when Load reads them back.
            var data = configuracion.GetData(includeSerialNumber,includeRfAddresses);
            // Length is written before the content because Load needs it to allocate the buffer
            // before decoding.
            xmlWriter.WriteAttributeString(XmlAttributeNameBinarySettingsBase64Length, data.Length.ToString());
            xmlWriter.WriteBase64(data,0,data.Length);
            xmlWriter.WriteEndElement();

            // These close Settings and JalleLiaConfiguration; BinarySettingsBase64 was closed just
            // above.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            // Close ends the document and flushes it; with default XmlWriterSettings CloseOutput
            // is false, so the caller's TextWriter stays open.
            xmlWriter.Close();
        }

        #endregion
    }
}
