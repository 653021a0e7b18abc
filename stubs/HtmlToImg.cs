// Stand-in for the outside HTML-to-picture converter that the statement dialog calls: rendering
// HTML needs a browser engine, which Mono has not. This one draws the page's text with Mono's own
// drawing instead: each block (row, paragraph, line break) on its own line and the cells of a row
// apart, black on white, saved as a JPEG picture beside the page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace IxneRen
{
	public static class HtmlToImg
	{
		/// <summary>
		/// Draws the HTML file and returns the path of its picture.
		/// </summary>
		public static string GetHtmlToImg(string htmlPath)
		{
			string html = File.ReadAllText(htmlPath);
			html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			html = Regex.Replace(html, @"\s+", " ");
			html = Regex.Replace(html, @"<br\s*/?>|</(tr|p|div|h\d|li|table)>", "\n", RegexOptions.IgnoreCase);
			html = Regex.Replace(html, @"</t[dh]>", "    ", RegexOptions.IgnoreCase);
			List<string> lines = new List<string>();
			foreach (string line in WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Split('\n'))
			{
				if (line.Trim().Length > 0)
					lines.Add(line.Trim());
			}
			string imagePath = Path.ChangeExtension(htmlPath, ".jpg");
			using (Font font = new Font(FontFamily.GenericSansSerif, 11f))
			using (Bitmap measure = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(measure))
			{
				int lineHeight = (int)Math.Ceiling(font.GetHeight(g)) + 4;
				int width = 200;
				foreach (string line in lines)
					width = Math.Max(width, (int)Math.Ceiling(g.MeasureString(line, font).Width));
				using (Bitmap image = new Bitmap(width + 40, lineHeight * lines.Count + 40))
				using (Graphics draw = Graphics.FromImage(image))
				{
					draw.Clear(Color.White);
					for (int i = 0; i < lines.Count; i++)
						draw.DrawString(lines[i], font, Brushes.Black, 20, 20 + i * lineHeight);
					image.Save(imagePath, ImageFormat.Jpeg);
				}
			}
			return imagePath;
		}
	}
}
