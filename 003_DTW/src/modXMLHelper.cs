/*
 * Provides two unrelated helpers: viewXML mirrors an XmlDocument into a TreeView, and encode and
 * decode turn a string into two characters per byte and back. viewXML clears the tree and adds the
 * root element. SearchChildNode then recurses depth-first, so each element becomes a node labeled
 * with its tag and each non-element child becomes a leaf holding its text. encode stores each
 * byte's random key inside that byte's own output pair, so decode recovers the bytes without a
 * separate key.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DTW;
using Microsoft.VisualBasic;
namespace DTW {

internal class modXMLHelper
{
    #region "viewXML"
    /// <summary>
    /// After the rebuild only the root node is expanded. Attributes never appear because only
    /// ChildNodes are walked.
    /// </summary>
    public static void viewXML(XmlDocument configXml, TreeView tvw)
    {
        TreeNode tn;
        TreeView TreeView1 = tvw;
        tvw.Nodes.Clear();
        var xmlDocRoot = configXml.DocumentElement;

        tn = TreeView1.Nodes.Add("");
        tn.Text = xmlDocRoot.Name;
        SearchChildNode(ref xmlDocRoot, tn, ref TreeView1, ref configXml);
        tvw.Nodes[0].Expand();
        tvw.LabelEdit = false;
    }

    public static void SearchChildNode(ref XmlElement ParentNode, TreeNode treeViewNode, ref TreeView TreeView1, ref XmlDocument xmlDoc)
    {
        XmlElement xmlElement;
        TreeNode tn;
        int i;

        for (i = 0; i < ParentNode.ChildNodes.Count; i++)
        {
            // Comments and CDATA sections also land in this branch, labeled with their InnerText.
            if (ParentNode.ChildNodes[i].NodeType != XmlNodeType.Element)
            {//如果是textnode
                tn = treeViewNode.Nodes.Add("");
                tn.Text = ParentNode.ChildNodes[i].InnerText;
            }
            else
            {
                xmlElement = (XmlElement)ParentNode.ChildNodes[i];
                tn = treeViewNode.Nodes.Add("");

                tn.Text = xmlElement.Name;
                // Recursion depth follows the XML nesting depth.
                SearchChildNode(ref xmlElement, tn, ref TreeView1, ref xmlDoc);
            }
        }
    }
    #endregion
    #region "Encode"
    public static string encode(string s)
    {
        // An empty input yields null rather than an empty string.
        if (s.Length == 0) return null;
        // UTF8Encoding.Default is the inherited Encoding.Default. decode reads the bytes back
        // through the same property, so both sides agree on the byte form.
        var bytes = System.Text.UTF8Encoding.Default.GetBytes(s);
        // radom Key
        int i;
        byte mv;
        byte bt1, bt2, bt3;
        string chs = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz";
        i = (Information.UBound(bytes, 1) + 1);
        // The output is exactly two characters per input byte, each pair spliced in place at
        // position 2 * i.
        string result = Strings.Space(2 * (i));
        for (i = 0; i <= Information.UBound(bytes, 1); i++)
        {
            string ts;
            DateTime CurrentTime1 = DateAndTime.TimeOfDay;
            // The generator is reseeded from the time of day before each byte, so keys can vary
            // between bytes and between calls, and the same text can encode differently.
            Microsoft.VisualBasic.VBMath.Randomize(CurrentTime1.ToOADate());
            // Rnd returns a value in [0, 1), and Convert.ToInt32 rounds 5 times it, so the key mv
            // is 0 to 5.
            var tmpr = Convert.ToInt32(5 * Microsoft.VisualBasic.VBMath.Rnd()).ToString();
            mv = Byte.Parse(tmpr);
            bytes[i] = Convert.ToByte(bytes[i] ^ mv);
            // The XORed byte is split by 62 (the length of chs): bt1 is the remainder and bt2 the
            // quotient, 0 to 4. The second character's index, bt2 * 8 + mv, is at most 4 * 8 + 5 =
            // 37, which stays inside chs. Example: 65 with mv 3 becomes 66, giving bt1 4 ('E'),
            // bt2 1 and index 11 ('L'), so the pair is "EL".
            bt1 = (byte)(bytes[i] % chs.Length);
            bt2 = (byte)(bytes[i] / chs.Length);
            bt3 = (byte)(bt2 * Math.Pow(2, 3) + mv);
            ts = chs.Substring(bt1, 1) + chs.Substring(bt3, 1);
            string tmp = null;
            tmp = result.Substring(0, 2 * i) + ts + result.Substring(2 * i + 2);
            result = tmp;
        }
        return result;
    }
    #endregion

    #region "Decode"
    /// <summary>
    /// Reverses encode two characters at a time. An odd-length input throws on the last Substring
    /// and, through the catch, ends as an empty string.
    /// </summary>
    public static string decode(string s)
    {
        try
        {
            int i;
            byte tc;
            byte bt1, bt2, mv;
            string c, tt;
            string chs = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz";
            var bytes = new byte[s.Length / 2];
            int chaindx;
            chaindx = 0;
            for (i = 0; i < s.Length; i += 2)
            {
                c = s.Substring(i, 1);
                tt = s.Substring(i + 1, 1);
                bt1 = (byte)(chs.IndexOf(c, 0));
                mv = (byte)(chs.IndexOf(tt, 0));
                // Dividing the index by 8 recovers bt2, and the remainder recovers mv. For "EL",
                // index 11 gives bt2 1 and mv 3, so the byte is 1 * 62 + 4 = 66, and 66 XOR 3 =
                // 65.
                bt2 = Convert.ToByte((int)(mv / Math.Pow(2, 3)));
                mv = (byte)(mv - bt2 * Math.Pow(2, 3));
                bytes[chaindx] = (byte)(bt2 * chs.Length + bt1);
                bytes[chaindx] = Convert.ToByte(bytes[chaindx] ^ mv);
                chaindx = (chaindx + 1);
            }

            var result = System.Text.UTF8Encoding.Default.GetString(bytes);
            return result;
        }
        catch (Exception exc)
        {
            exc.ErrorDealing();
            return (string.Empty);
        }

    }
    #endregion
}
}
