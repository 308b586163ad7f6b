/*
 * Gives HtmlAgilityPack nodes a browser-style GetElementsByTagName, so parsed pages can be
 * searched by tag at any depth.
 */
namespace JalbeTro
{
    using System.Collections.Generic;
    using HtmlAgilityPack;

    public static class HtmlNodeExtensions
    {
        /// <summary>
        /// The descendant elements of the node with that tag name, as the browser DOM gives them
        /// </summary>
        public static IEnumerable<HtmlNode> GetElementsByTagName(this HtmlNode node, string tagName)
        {
            return node.Descendants(tagName);
        }
    }
}
