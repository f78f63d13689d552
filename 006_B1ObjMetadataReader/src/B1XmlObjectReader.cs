/*
 * Collects one Xml_Object per business-object XML file in a folder, using the B1XmlResourceReader
 * hooks. BeforeReadFolder resets the list, ReadOneFile runs for each loaded file, and
 * AfterReadFolder sorts the results with Xml_ObjectComparer. Files whose root element is not
 * business_object are skipped, and AfterReadFolder's sort runs only when the whole folder walk
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace B1_ObjMetadataReader
{
    public class B1XmlObjectReader : B1XmlResourceReader
    {
        #region properties
        protected List<Xml_Object> m_result_objects = new List<Xml_Object>();
        public List<Xml_Object> ObjectList
        {
            get { return m_result_objects; }
        }
        #endregion

        protected override void BeforeReadFolder(string strFolderPath)
        {
            m_FolderPath = strFolderPath;

            if (m_result_objects == null)
            {
                m_result_objects = new List<Xml_Object>();
            }
            else
            {
                m_result_objects.Clear();
            }

        }
        protected override void AfterReadFolder()
        {
            Xml_ObjectComparer comparer = new Xml_ObjectComparer();
            m_result_objects.Sort(comparer);
        }

        protected override void ReadOneFile(string fileName)
        {
            if (ResourceType != XmlResourceType.B1Object) { return; }
            Xml_Object objDef = new Xml_Object();
            // id, numeric_id and category are required. A missing element makes
            // GetFirstLevelNodeValue throw, and a non-numeric code or an unknown category throws
            // from its parse; any of these ends the folder read with false.
            objDef.Name = GetFirstLevelNodeValue("id");
            objDef.objCode = Int32.Parse(GetFirstLevelNodeValue("numeric_id"));
            objDef.Category = string2CategoryValue(GetFirstLevelNodeValue("category"));
            // The description falls back from description to ifr_name to class_name, and stays
            // unset when none of them exists.
            if (IsFirstLevelNodeExist("description"))
            {
                objDef.Description = GetFirstLevelNodeValue("description");
            }
            else if (IsFirstLevelNodeExist("ifr_name"))
            {
                objDef.Description = GetFirstLevelNodeValue("ifr_name");
            }
            else if (IsFirstLevelNodeExist("class_name"))
            {
                objDef.Description = GetFirstLevelNodeValue("class_name");
            }
            // Walks the top-level children, and each node element may overwrite TableName with its
            // first table_name child. The walk stops as soon as the name starts with O, so without
            // such a node the last table_name found is kept.
            for (XmlNode subNode = Doc.DocumentElement.FirstChild; subNode != null; subNode = subNode.NextSibling)
            {
                if (subNode.Name == "node")
                {
                    foreach (XmlNode childNode in subNode.ChildNodes)
                    {
                        if (childNode.Name == "table_name")
                        {
                            objDef.TableName = childNode.InnerText;
                            break;
                        }
                    }
                }

                // got the Primary Node info
                if (objDef.TableName != null && objDef.TableName.StartsWith("O"))
                {
                    break;
                }
            }

            m_result_objects.Add(objDef);
        }


        // data translate
        protected CategoryValue string2CategoryValue(string val)
        {
            // Matches the CategoryValue names case-insensitively; text that matches no name throws
            // ArgumentException.
            return (CategoryValue)Enum.Parse(typeof(CategoryValue), val, true);
        }
    }
}
