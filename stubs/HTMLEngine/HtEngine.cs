// Stand-in for HTMLEngine (not its code): a plain html layout. It reads text with <br> (and line
// breaks), <a ...>...</a> links and the entities &lt; &gt; &amp; &quot; &nbsp;, drops every other
// tag, and lays the words out left to right in lines of lineHeight, breaking before a word that
// would pass the widest line allowed. A link is one unbreakable box. The host's makers turn each
// run of text and each link into an HtGameObject, which Draw places at its rectangle. Nothing is
// rendered here.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace HTMLEngine
{
    /// <summary>A rectangle in pixels, from the text's top left corner, y going down.</summary>
    public struct HtRect
    {
        public int X, Y, Width, Height;

        public HtRect(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    /// <summary>Something the engine draws at a rectangle of the laid-out text.</summary>
    public abstract class HtGameObject
    {
        public abstract void Draw(string id, HtRect rect, object userData);
    }

    public class HtEngine
    {
        /// <summary>The message a link without a command of its own sends to the text's host.</summary>
        public static string LinkFunctionName = "OnHtmlLink";

        /// <summary>The width of text in pixels.</summary>
        public delegate int Measure(string text);

        /// <summary>The object that draws a run of text.</summary>
        public delegate HtGameObject TextMaker(string text);

        /// <summary>The object of a link, from the attributes of its &lt;a&gt; tag (names in lower case).</summary>
        public delegate HtGameObject LinkMaker(IDictionary<string, string> attributes);

        struct Item
        {
            public string Id;
            public HtRect Rect;
            public HtGameObject Obj;
        }

        readonly Measure m_measure;
        readonly int m_lineHeight;
        readonly TextMaker m_text;
        readonly LinkMaker m_link;
        readonly List<Item> m_items = new List<Item>();

        public HtEngine(Measure measure, int lineHeight, TextMaker text, LinkMaker link)
        {
            m_measure = measure;
            m_lineHeight = lineHeight;
            m_text = text;
            m_link = link;
        }

        /// <summary>The width and height of the text laid out by the last Compile.</summary>
        public int CompiledWidth { get; private set; }
        public int CompiledHeight { get; private set; }

        static readonly Regex Token = new Regex(@"<\s*(/?)\s*([a-zA-Z]+)([^>]*)>|([^<]+)|<");
        static readonly Regex Attribute = new Regex(@"([a-zA-Z_:-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

        static string Decode(string s)
        {
            return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&nbsp;", " ").Replace("&amp;", "&");
        }

        /// <summary>Lays html out in lines at most maxLineWidth wide (0: no limit).</summary>
        public void Compile(string html, int maxLineWidth)
        {
            m_items.Clear();
            int x = 0, line = 0, width = 0, links = 0;
            bool lineUsed = false;
            StringBuilder run = new StringBuilder();
            int runX = 0;
            Dictionary<string, string> link = null;
            StringBuilder linkText = new StringBuilder();

            Action flush = () =>
            {
                if (run.Length > 0) Add("text" + m_items.Count, runX, line, run.ToString(), m_text(run.ToString()));
                run.Clear();
            };
            Action newLine = () => { flush(); line++; x = 0; runX = 0; lineUsed = false; };
            // Places a box of text; a link's box also gets the link's object.
            Action<string, Dictionary<string, string>> place = (word, attrs) =>
            {
                string spaced = lineUsed ? " " + word : word;
                int w = m_measure(spaced);
                if (lineUsed && maxLineWidth > 0 && x + w > maxLineWidth) { newLine(); spaced = word; w = m_measure(word); }
                if (attrs == null)
                {
                    if (run.Length == 0) runX = x;
                    run.Append(spaced);
                }
                else
                {
                    flush();
                    int lead = lineUsed ? m_measure(" ") : 0;
                    string id;
                    if (!attrs.TryGetValue("id", out id) && !attrs.TryGetValue("href", out id)) id = "link" + links;
                    links++;
                    Add("text" + m_items.Count, x + lead, line, word, m_text(word));
                    Add(id, x + lead, line, word, m_link(attrs));
                }
                x += w;
                width = Math.Max(width, x);
                lineUsed = true;
            };

            foreach (Match m in Token.Matches(html ?? string.Empty))
            {
                if (m.Groups[4].Success || !m.Groups[2].Success)
                {
                    string[] parts = Decode(m.Value).Split('\n');
                    for (int p = 0; p < parts.Length; p++)
                    {
                        if (p > 0) { if (link != null) linkText.Append(' '); else newLine(); }
                        if (link != null) { linkText.Append(parts[p]); continue; }
                        foreach (string word in parts[p].Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries)) place(word, null);
                    }
                    continue;
                }
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool closing = m.Groups[1].Value == "/";
                if (tag == "br") newLine();
                else if (tag == "a" && !closing)
                {
                    link = new Dictionary<string, string>();
                    foreach (Match a in Attribute.Matches(m.Groups[3].Value))
                        link[a.Groups[1].Value.ToLowerInvariant()] = Decode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value);
                    linkText.Clear();
                }
                else if (tag == "a" && link != null)
                {
                    string text = Regex.Replace(linkText.ToString().Trim(), @"\s+", " ");
                    if (text.Length > 0) place(text, link);
                    link = null;
                }
            }
            if (link != null && linkText.ToString().Trim().Length > 0) place(linkText.ToString().Trim(), link);
            flush();
            CompiledWidth = width;
            CompiledHeight = lineUsed || line > 0 ? (line + 1) * m_lineHeight : 0;
        }

        void Add(string id, int x, int line, string text, HtGameObject obj)
        {
            if (obj == null) return;
            m_items.Add(new Item { Id = id, Rect = new HtRect(x, line * m_lineHeight, m_measure(text), m_lineHeight), Obj = obj });
        }

        /// <summary>Draws every run of text and every link of the last Compile, in order, with userData.</summary>
        public void Draw(object userData)
        {
            foreach (Item item in m_items.ToArray()) item.Obj.Draw(item.Id, item.Rect, userData);
        }
    }
}
