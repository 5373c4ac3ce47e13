using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ENABLE
{
    /// <summary>
    /// Initializes IDFConverter class.
    /// </summary>
    internal class IDFConverter : ENABLEConverter
    {
        /// <summary>
        /// Parse state kept across lines. It holds the fields of the object currently being read.
        /// </summary>
        private List<IDFFieldObject> _idfFieldObjectData;

        /// <summary>
        /// Every occurrence of one object type is stored as a separate field list under a single
        /// IDFObject.
        /// </summary>
        private List<List<IDFFieldObject>> _idfMultiFieldObjectData;
        private IDFObject _idFobject;

        protected IDFConverter()
        {
        }

        /// <summary>
        /// Converts ENABLE objects to IDF input file format.
        /// </summary>
        /// <param name="idFresults">The ENABLE objects.</param>
        /// <returns>Complete IDF input file in string format.</returns>
        protected string CreateObjectstoIDF(IEnumerable<IDFObject> idFresults)
        {
            StringBuilder builder = new StringBuilder();
            // The join keeps the order of ENABLEMain.EPObjectsV7, so objects are written in that
            // list's order. Names match in any letter case, as the parser reads them; any object
            // whose name is not in the list is dropped.
            var output = from i in ENABLEMain.EPObjectsV7
                join o in idFresults on i.ToUpperInvariant() equals o.Name.ToUpperInvariant()
                select o;

            foreach (IDFObject idfObject in output)
            {
                // Each field list is written as its own block headed by the object type name.
                foreach (List<IDFFieldObject> multiFieldobjectList in idfObject.FieldObjectData)
                {
                    StringBuilder clb = new StringBuilder();
                    clb.Append(idfObject.Name).AppendLine(",");

                    foreach (IDFFieldObject idfFieldObject in multiFieldobjectList)
                    {
                        string value = idfFieldObject.Value;
                        // Pads each value so the field-name comment starts at column 29 (4 indent
                        // + 24 + comma). Values of 23 or more characters get a single space
                        // instead.
                        int num = 24 - value.Length;
                        clb.Append("    ").Append(value).Append(",").Append((num > 1) ? new string(' ', num) : " ").AppendLine(idfFieldObject.Name);
                    }
                    // The last comma in the block is turned into ';', which ends the object. That
                    // comma is the separator after the final value, because field names come after
                    // it.
                    int num2 = clb.ToString().LastIndexOf(',');
                    builder.AppendLine(clb.Replace(',', ';', num2, clb.Length - num2).ToString());
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Converting IDF physics objects to ENABLE physics objects for V5.
        /// </summary>
        protected List<IDFObject> CreateIdFtoObjects(string inputFile, string fileNameWithPath)
        {
            string inputString;

            using (StreamReader streamReader = new StreamReader(fileNameWithPath))
            {
                inputString = streamReader.ReadToEnd();
            }
            return CreateIdFtoObjects(inputString);
        }

        /// <summary>
        /// Converting IDF physics objects to ENABLE physics objects for V5.
        /// </summary>
        protected List<IDFObject> CreateIdFtoObjects(string inputFile)
        {
            // Parses IDF text line by line into IDFObjects. An object starts at a line whose first
            // comma-separated token matches a known type, and ends at the line that holds ';'.
            List<IDFObject> objects = new List<IDFObject>();

            // Object types are compared upper-cased, so matching ignores case.
            List<string> epObjectsV7 = ENABLEMain.EPObjectsV7.Select(x => x.ToUpperInvariant()).ToList();



            using (StringReader stringReader = new StringReader(inputFile))
            {
                string line;
                bool eplusObjectFoundAtLine = false;
                bool isNameField = false;
                bool isEplusObjectNew = false;
                while ((line = stringReader.ReadLine()) != null)
                {
                    // Type detection is skipped while inside an object. Blank lines and lines
                    // starting with '!' are ignored here.
                    if ((!eplusObjectFoundAtLine) && (!Utilities.IsNullOrWhiteSpace(line)) && (line.Trim().IndexOf('!') != 0))
                    {
                        string[] bc = null;
                        if (line.Contains(','))
                        {
                            bc = line.Split(',');
                        }
                        string objectName = line.Replace(",", "").Trim().ToUpperInvariant();
                        foreach (string item in epObjectsV7)
                        {
                            if (objectName.Equals(item)
                                || (bc != null && bc[0].Trim().ToUpperInvariant().Equals(item)))
                            {
                                // A type is only accepted when the line has a comma. A bare type
                                // name with no comma does not open an object.
                                if (line.Contains(','))
                                {
                                    isNameField = true;
                                    eplusObjectFoundAtLine = true;
                                    var list = objects.Where(output => output.Name.ToUpperInvariant().Equals(item)).ToList();
                                    // A repeated type reuses the existing IDFObject, and the new
                                    // field list is appended to its FieldObjectData.
                                    if (!list.Any())
                                    {
                                        _idFobject = new IDFObject();
                                        _idfMultiFieldObjectData = new List<List<IDFFieldObject>>();
                                        isEplusObjectNew = true;
                                    }
                                    else
                                    {
                                        _idFobject = list.First();
                                        _idfMultiFieldObjectData = _idFobject.FieldObjectData;
                                        isEplusObjectNew = false;
                                    }
                                    _idfFieldObjectData = new List<IDFFieldObject>();
                                    break;
                                }
                            }
                        }
                    }
                    string[] idFobjects;
                    // Inside an object, blank lines and lines starting with '!' are skipped too.
                    if (eplusObjectFoundAtLine && (!Utilities.IsNullOrWhiteSpace(line)) && (line.Trim().IndexOf('!') != 0))
                    {
                        if (line.Contains(';'))
                        {
                            // ';' is treated as a comma, so the last field splits like the others,
                            // and this line closes the object.
                            idFobjects = line.Replace(';', ',').Split(',');
                            eplusObjectFoundAtLine = false;
                        }
                        else
                        {
                            idFobjects = line.Split(',');
                        }

                        // One or two tokens means a "value, !name" line. Token 0 is the value and
                        // token 1 is the field name.
                        if ((idFobjects.Length > 0) && (idFobjects.Length < 3))
                        {
                            if (isNameField)
                            {
                                // The first line after the type becomes the object's Name. This
                                // overwrites the type Name set from the match above.
                                _idFobject.Name = idFobjects[0].Trim();
                                isNameField = false;
                            }
                            else
                            {
                                _idfFieldObjectData.Add(new IDFFieldObject
                                {
                                    Name = idFobjects[1].Trim(),
                                    Value = idFobjects[0].Trim()
                                });
                            }
                        }
                        else
                        {
                            // More tokens means several values share one line, and the last token
                            // is used as the field name for every value on it.
                            if (isNameField)
                            {
                                _idFobject.Name = idFobjects[0].Trim();
                            }
                            int last = idFobjects.Length - 1;
                            // When the type is on this same line, token 0 is the type, so values
                            // start at token 1.
                            for (int i = isNameField ? 1 : 0; i < last; i++)
                            {
                                _idfFieldObjectData.Add(new IDFFieldObject
                                {
                                    Value = idFobjects[i].Trim(),
                                    Name = idFobjects[last].Trim()
                                });
                            }
                            if (isNameField)
                            {
                                isNameField = false;
                            }
                        }

                        // Closes the object once ';' has been seen: the field list is stored, and
                        // a new object is added to the result only once.
                        if (!eplusObjectFoundAtLine && _idFobject != null)
                        {
                            if (_idfFieldObjectData != null)
                            {
                                _idfMultiFieldObjectData.Add(_idfFieldObjectData);
                                _idFobject.FieldObjectData = _idfMultiFieldObjectData;
                            }

                            if (isEplusObjectNew)
                            {
                                objects.Add(_idFobject);
                            }

                            eplusObjectFoundAtLine = false;
                            isNameField = false;
                            isEplusObjectNew = false;
                        }
                    }
                }
            }
            return objects;
        }
    }
}
