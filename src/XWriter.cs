using System.Xml;

namespace WinFavs
{
    public class Attribute
    {
        public Attribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class XWriter
    {
        private XmlWriter _writer;

        public void Open(string path, bool indent)
        {
            _writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = indent });
            _writer.WriteStartDocument();
        }

        // The element stays open for children.
        public void WriteElement(string name, params Attribute[] attributes)
        {
            WriteElement(name, false, attributes);
        }

        public void WriteElement(string name, bool close, params Attribute[] attributes)
        {
            _writer.WriteStartElement(name);
            foreach (Attribute a in attributes) _writer.WriteAttributeString(a.Name, a.Value);
            if (close) _writer.WriteEndElement();
        }

        // Ends what is still open and the document, then the file; without endDocument only the file is closed.
        public void Close(bool endDocument)
        {
            if (endDocument) _writer.WriteEndDocument();
            _writer.Close();
        }
    }
}
