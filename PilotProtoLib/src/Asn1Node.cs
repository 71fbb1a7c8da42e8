using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Pilot.ProtoLib.Asn1
{
    /// <summary>
    /// The order must stay as it is. Each value is the two high bits (7-6) of the identifier byte.
    /// </summary>
    public enum Asn1TagClass { Universal, Application, ContextSpecific, Private }

    /// <summary>
    /// The value is bit 5 of the identifier byte: 0 for primitive, 1 for constructed.
    /// </summary>
    public enum Asn1TagForm { Primitive, Constructed }

    /// <summary>
    /// A BER encoded ASN.1 node (tag, length, value); a constructed node holds its child nodes.
    /// </summary>
    public class Asn1Node
    {
        public int NodeType { get; private set; }
        public Asn1TagClass TagClass { get; private set; }
        public Asn1TagForm TagForm { get; private set; }
        public byte[] Value { get; private set; }
        public List<Asn1Node> Nodes { get; } = new List<Asn1Node>();

        public static Asn1Node ReadNode(Stream stream)
        {
            int first = ReadByte(stream);
            var node = new Asn1Node
            {
                TagClass = (Asn1TagClass)(first >> 6),
                TagForm = (Asn1TagForm)((first >> 5) & 1),
                NodeType = first & 0x1F
            };
            // A low tag field of 0x1F marks the high tag form. The following bytes each carry 7
            // bits, big-endian, and the top bit is set on every byte but the last. Example: 0x81
            // 0x48 gives 200.
            if (node.NodeType == 0x1F)
            {
                node.NodeType = 0;
                int b;
                do
                {
                    b = ReadByte(stream);
                    node.NodeType = (node.NodeType << 7) | (b & 0x7F);
                } while ((b & 0x80) != 0);
            }

            int length = ReadByte(stream);
            // 0x80 marks the indefinite length form. It is rejected because the value could not be
            // read as one fixed block.
            if (length == 0x80)
                throw new InvalidDataException("Indefinite length is not supported.");
            // In the long form the low 7 bits give the count of big-endian length bytes. Example:
            // 0x82 0x01 0x2C gives 300.
            if (length > 0x80)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++)
                    length = (length << 8) | ReadByte(stream);
            }

            node.Value = new byte[length];
            // A single Read must return the whole value. Any shorter result is reported as
            // truncation.
            if (stream.Read(node.Value, 0, length) != length)
                throw new EndOfStreamException("ASN1 node is truncated.");
            if (node.TagForm == Asn1TagForm.Constructed)
            {
                // Children are parsed recursively from the value bytes. They must fill those bytes
                // exactly, or ReadByte throws at the end.
                using (var content = new MemoryStream(node.Value))
                    while (content.Position < content.Length)
                        node.Nodes.Add(ReadNode(content));
            }
            return node;
        }

        private static int ReadByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0)
                throw new EndOfStreamException("ASN1 node is truncated.");
            return b;
        }

        public XElement ToXElement()
        {
            // The element name is the tag class. Primitive values are written as dash-separated
            // hex pairs.
            var el = new XElement(TagClass.ToString(), new XAttribute("Tag", NodeType));
            if (TagForm == Asn1TagForm.Constructed)
                el.Add(Nodes.Select(x => x.ToXElement()));
            else
                el.Add(new XAttribute("Value", BitConverter.ToString(Value)));
            return el;
        }

        public byte[] GetBytes()
        {
            // A constructed node is re-encoded from Nodes, so edits to children take effect and
            // its stored Value is ignored.
            var content = TagForm == Asn1TagForm.Constructed ? Nodes.SelectMany(x => x.GetBytes()).ToArray() : Value;
            var bytes = new List<byte>();
            int id = ((int)TagClass << 6) | ((int)TagForm << 5);
            if (NodeType < 0x1F)
                bytes.Add((byte)(id | NodeType));
            else
            {
                bytes.Add((byte)(id | 0x1F));
                var tag = new List<byte> { (byte)(NodeType & 0x7F) };
                // Example: NodeType 200 yields 0x1F in the identifier, then 0x81 0x48. The
                // continuation bit is set on all but the last byte.
                for (int t = NodeType >> 7; t > 0; t >>= 7)
                    tag.Insert(0, (byte)(0x80 | (t & 0x7F)));
                bytes.AddRange(tag);
            }
            if (content.Length < 0x80)
                bytes.Add((byte)content.Length);
            else
            {
                // On a little-endian machine this reverses the int to big-endian and drops leading
                // zero bytes. Example: 300 is encoded as 0x82 0x01 0x2C.
                var len = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(x => x == 0).ToArray();
                bytes.Add((byte)(0x80 | len.Length));
                bytes.AddRange(len);
            }
            bytes.AddRange(content);
            return bytes.ToArray();
        }
    }
}
