using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZenriLor
{
    /// <summary>
    /// XML 관리자 기능을 정의합니다.
    /// </summary>
    public static class XMLManager
    {
        #region 비교. Compare(pFirstXmlNode, pSecondXmlNode), Compare(pFirstXmlDocument, pSecondXmlDocument)

        /// <summary>
        /// 2개의 XML 노드를 비교합니다.
        /// </summary>
        /// <param name="pFirstXmlNode">비교할 첫 번째 XML 노드</param>
        /// <param name="pSecondXmlNode">비교할 두 번째 XML 노드</param>
        /// <returns>비교한 결과. true : 동일, false : 차이 존재</returns>
        public static bool Compare(XmlNode pFirstXmlNode, XmlNode pSecondXmlNode)
        {
            // 1. 이름이 다르다면 서로 다른 XML이다.
            if (pFirstXmlNode.Name != pSecondXmlNode.Name)
            {
                // Names are compared case-sensitively. Text nodes all share the name "#text", so
                // this check alone does not tell two text nodes apart.
                return false;
            }

            // Text, CDATA and comment nodes carry their content in Value; elements have none.
            if (pFirstXmlNode.Value != pSecondXmlNode.Value)
            {
                return false;
            }

            // 2. 노드의 속성 개수가 다르다면 서로 다른 XML이다.
            int nFirstXmlNodeAttributesCount = (pFirstXmlNode.Attributes == null) ? 0 : pFirstXmlNode.Attributes.Count;
            // Nodes that cannot carry attributes report null Attributes. Treating that as 0 lets
            // such nodes compare without a NullReferenceException.
            int nSecondXmlNodeAttributesCount = (pSecondXmlNode.Attributes == null) ? 0 : pSecondXmlNode.Attributes.Count;
            if (nFirstXmlNodeAttributesCount != nSecondXmlNodeAttributesCount)
            {
                return false;
            }

            // 3. 노드의 속성을 비교해 다르다면 서로 다른 XML이다.
            for (int i = 0; i < nFirstXmlNodeAttributesCount; i++)
            {
                // Attributes are matched by position, name and value. The same attributes written
                // in a different order compare as different.
                if (pFirstXmlNode.Attributes[i].Name != pSecondXmlNode.Attributes[i].Name || pFirstXmlNode.Attributes[i].Value != pSecondXmlNode.Attributes[i].Value)
                {
                    return false;
                }
            }

            // 4. 자식 노드의 개수가 다르다면 서로 다른 XML이다.
            if (pFirstXmlNode.ChildNodes.Count != pSecondXmlNode.ChildNodes.Count)
            {
                // Whitespace and comment nodes that the document kept count as children. Two
                // documents that differ only in formatting can therefore compare as different.
                return false;
            }

            // 5. 자식 노드를 순환하면서 재귀적 비교를 실행한다.
            // 5-1. 하나라도 서로 다른 XML이라면 서로 다른 XML이다.
            for (int i = 0; i < pFirstXmlNode.ChildNodes.Count; i++)
            {
                // The recursion depth equals the nesting depth of the XML. Children are compared
                // in order, and the first difference stops the walk.
                if (!XMLManager.Compare(pFirstXmlNode.ChildNodes[i], pSecondXmlNode.ChildNodes[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 2개의 XML 문서를 비교합니다.
        /// </summary>
        /// <param name="pFirstXmlDocument">비교할 첫 번째 XML 문서</param>
        /// <param name="pSecondXmlDocument">비교할 두 번째 XML 문서</param>
        /// <returns>비교한 결과. true : 동일, false : 차이 존재</returns>
        public static bool Compare(XmlDocument pFirstXmlDocument, XmlDocument pSecondXmlDocument)
        {
            // Only DocumentElement is compared, so the XML declaration, comments and processing
            // instructions outside the root are ignored. A document with no root gives null here,
            // which the node overload dereferences.
            return XMLManager.Compare(pFirstXmlDocument.DocumentElement, pSecondXmlDocument.DocumentElement);
        }
        #endregion

        #region 추출. GetText(pXmlDocument, strNodeName, strAttributeName), GetXML(pObject), GetObject(strXML, pObjectType)

        /// <summary>
        /// XML 문서에서 문자열을 추출합니다.
        /// </summary>
        /// <param name="pXmlDocument">XML 문서</param>
        /// <param name="strNodeName">노드 이름 문자열</param>
        /// <param name="strAttributeName">속성 이름 문자열</param>
        /// <example>
        /// socket에 전달할 bytes 데이터 내에 XML 데이터가 있습니다.
        /// 이를 추출해서 사용할 ed 아래와 같은 코드를 사용할 수 있습니다.
        /// Encoding 방식이 Unicode이고, Length Prefix는 System.Int32를 사용했습니다.
        /// int nMessageLengthPrefix = sizeof(System.Int32);
        /// int nMessageLength = BitConverter.ToInt32(bytes, 0);
        /// string strMessage = System.Text.Encoding.Unicode.GetString(bytes, nMessageLengthPrefix, nMessageLength);
        /// XmlDocument doc = new XmlDocument();
        /// doc.LoadXml(strMessage);
        /// string strMSG_TYPE = ZenriLor.XMLManager.GetText(doc, "MSG_TYPE", "VALUE");
        /// string strUserID = ZenriLor.XMLManager.GetText(doc, "USER_ID", "VALUE");
        /// </example>
        public static string GetText(XmlDocument pXmlDocument, string strNodeName, string strAttributeName)
        {
            string strText = string.Empty;
            XmlNode pXmlNode = null;

            // 1. 노드가 있는지 XML 문서에서 노드를 얻는 방법
            // pXmlDocument.ChildNodes가 0보다 큰 경우에만 pXmlDocument.DocumentElement는 null이 아니다.
            // pXmlDocument.DocumentElement가 null이 아니라면 하위 Element에서 해당 태그가 있는지 확인할 수 있다.
            if (pXmlDocument.ChildNodes.Count > 0)
            {
                // GetElementsByTagName searches only descendants of the root, so the root element
                // itself is never matched. Of several matches only the first, in document order,
                // is used. With no match the indexer gives null.
                pXmlNode = pXmlDocument.DocumentElement.GetElementsByTagName(strNodeName)[0];
            }

            // 2. 노드의 속성이 있는지 XML 문서에서 속성을 얻는 방법
            // strAttributeName로 전달된 값이 string.Empty라면 노드의 InnerText를 반환한다.
            // strAttributeName로 전달된 값이 string.Empty가 아니면 노드의 속성의 값을 반환한다.
            if (string.IsNullOrEmpty(strAttributeName))
            {
                // When no node was found, pXmlNode is null here and this access throws
                // NullReferenceException. The node must therefore exist.
                strText = pXmlNode.InnerText;
            }
            else
            {
                // GetNamedItem returns null for an attribute that is absent, so the attribute must
                // exist or this line throws.
                strText = pXmlNode.Attributes.GetNamedItem(strAttributeName).InnerText;
            }

            return strText;
        }

        /// <summary>
        /// 개체를 Xml 문자열로 변환합니다.
        /// </summary>
        /// <param name="pObject">Xml 문자열로 변환할 개체</param>
        /// <returns>Xml 문자열</returns>
        public static string GetXML(object pObject)
        {
            XmlDocument doc = new XmlDocument();
            // The serializer is built for the runtime type, so a derived object is written with
            // its own members. A null pObject throws here.
            XmlSerializer serializer = new XmlSerializer(pObject.GetType());

            using (MemoryStream msObject = new MemoryStream())
            {
                serializer.Serialize(msObject, pObject);
                // Serialize leaves the stream at its end. It is rewound so that Load reads the
                // document from the start instead of finding nothing.
                msObject.Position = 0;
                doc.Load(msObject);
                // InnerXml includes the XML declaration that XmlSerializer wrote, and the result
                // is returned without indentation.
                return doc.InnerXml;
            }
        }
        
        /// <summary>
        /// Xml 문자열을 개체로 변환합니다.
        /// </summary>
        /// <param name="strXML">Xml 문자열</param>
        /// <param name="pObjectType">개체 형식</param>
        /// <returns>개체</returns>
        public static object GetObject(string strXML, Type pObjectType)
        {
            XmlSerializer serializer = new XmlSerializer(pObjectType);

            // The XML root must match what XmlSerializer expects for pObjectType, otherwise
            // Deserialize throws InvalidOperationException.
            return serializer.Deserialize(new StringReader(strXML));
        }
        #endregion

        #region XML 파일을 읽고 쓰기. Serialize<TSource>(pSourceObject, strFilePath), Deserialize<TTarget>(strFilePath)

        /// <summary>
        /// XML 파일을 씁니다.
        /// </summary>
        /// <typeparam name="TSource">쓰는 개체</typeparam>
        /// <param name="pSourceObject">쓰는 개체</param>
        /// <param name="strFilePath">XML 파일 경로</param>
        public static void Serialize<TSource>(object pSourceObject, string strFilePath)
        {
            StreamWriter w = null;

            try
            {
                // The match must be exact, so an object of a type derived from TSource is
                // rejected.
                if (pSourceObject.GetType() != typeof(TSource)) { throw new ArgumentException("<TSource>가 pSourceObject 타입가 일치하지 않습니다."); }

                string strDirectory = Path.GetDirectoryName(strFilePath);
                // Missing parent directories are created, so a first write to a new folder
                // succeeds. A bare file name has no folder part and goes to the current folder.
                if (strDirectory != string.Empty && !Directory.Exists(strDirectory)) { Directory.CreateDirectory(strDirectory); }

                // StreamWriter overwrites an existing file and writes UTF-8.
                w = new StreamWriter(strFilePath);
                XmlSerializer xSerializer = new XmlSerializer(typeof(TSource));
                xSerializer.Serialize(w, pSourceObject);
            }
            finally { if (w != null) { w.Close(); w = null; } }
        }

        /// <summary>
        /// XML 파일을 읽습니다.
        /// </summary>
        /// <typeparam name="TTarget">읽는 개체</typeparam>
        /// <param name="strFilePath">XML 파일 경로</param>
        /// <returns>읽은 개체</returns>
        public static TTarget Deserialize<TTarget>(string strFilePath)
        {
            StreamReader r = null;
            // The serializer is created before the file is opened, so a type that cannot be
            // serialized fails before any file handle exists.
            XmlSerializer xSerializer = new XmlSerializer(typeof(TTarget));
            object obj = null;

            try
            {
                r = new StreamReader(strFilePath);
                obj = xSerializer.Deserialize(r);
            }
            finally { if (r != null) { r.Close(); r = null; } }

            // A root element that does not match TTarget makes Deserialize throw before this line.
            // The cast only re-types the result.
            return (TTarget)obj;
        }
        #endregion
    }
}
