// Plain stand-in for the commercial Stimulsoft report engine (not the real product);
// it holds only the members the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

namespace Stimulsoft.Report.Mvc
{
    public static class StiNetCoreHelper
    {
        /// <summary>Resolves <paramref name="path"/> against the application's content root.</summary>
        public static string MapPath(Controller controller, string path)
        {
            var environment = controller.HttpContext?.RequestServices?.GetService<IWebHostEnvironment>();
            return Path.Combine(environment?.ContentRootPath ?? Directory.GetCurrentDirectory(), path);
        }
    }

    /// <summary>Runs a loaded report and answers with it in one of several plain formats.</summary>
    public static class StiNetCoreReportResponse
    {
        public static IActionResult ResponseAsHtml(StiReport report) => Html(report.Render());

        /// <summary>A minimal PDF of the report's picture (as <see cref="ResponseAsJpeg"/> draws it), its text kept for copying and search; shown inline (no download name).</summary>
        public static IActionResult PrintAsPdf(StiReport report) => new FileContentResult(ReportWriter.Pdf(report.Render()), "application/pdf");

        /// <summary>The rows as CSV (UTF-8 with BOM).</summary>
        public static IActionResult ResponseAsExcel2007(StiReport report) =>
            new FileContentResult(ReportWriter.Utf8WithBom(ReportWriter.Csv(report.Render())), "text/csv; charset=utf-8") { FileDownloadName = "report.csv" };

        public static IActionResult ResponseAsWord2007(StiReport report) =>
            new FileContentResult(ReportWriter.Utf8WithBom(ReportWriter.Html(report.Render())), "application/msword") { FileDownloadName = "report.doc" };

        public static IActionResult ResponseAsPpt(StiReport report) =>
            new FileContentResult(ReportWriter.Utf8WithBom(ReportWriter.Html(report.Render())), "application/vnd.ms-powerpoint") { FileDownloadName = "report.ppt" };

        /// <summary>A PNG picture of the report's text and its image variables (signatures); the HTML page where System.Drawing cannot draw.</summary>
        public static IActionResult ResponseAsJpeg(StiReport report)
        {
            var rendered = report.Render();
            try { return new FileContentResult(ReportWriter.Png(rendered), "image/png"); }
            catch (Exception) { return Html(rendered); }
        }

        private static ContentResult Html(RenderedReport rendered) =>
            new ContentResult { Content = ReportWriter.Html(rendered), ContentType = "text/html; charset=utf-8", StatusCode = 200 };
    }

    internal static class ReportWriter
    {
        internal static byte[] Utf8WithBom(string text) => Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(text)).ToArray();

        internal static string Html(RenderedReport r)
        {
            static string E(string s) => WebUtility.HtmlEncode(s);
            static string Row(string cell, IEnumerable<string> cells) => "<tr>" + string.Concat(cells.Select(c => $"<{cell}>{E(c)}</{cell}>")) + "</tr>";
            var html = new StringBuilder("<!DOCTYPE html>\n<html dir=\"rtl\" lang=\"fa\"><head><meta charset=\"utf-8\"><title>").Append(E(r.Title))
                .Append("</title>\n<style>body{font-family:Tahoma,sans-serif}table{border-collapse:collapse;margin:8px 0}th,td{border:1px solid #888;padding:2px 6px}th{background:#eee}</style></head>\n<body>\n<h1>")
                .Append(E(r.Title)).Append("</h1>\n");
            if (r.Variables.Count > 0)
                html.Append("<table class=\"variables\">").Append(string.Concat(r.Variables.Select(v => $"<tr><th>{E(v.Caption)}</th><td>{E(v.Value)}</td></tr>"))).Append("</table>\n");
            foreach (var t in r.Tables)
                html.Append("<h2>").Append(E(t.Title)).Append("</h2>\n<table>").Append(Row("th", t.Headers)).Append(string.Concat(t.Rows.Select(row => Row("td", row)))).Append("</table>\n");
            foreach (var (caption, image) in r.Images)
            {
                using var png = new MemoryStream();
                image.Save(png, ImageFormat.Png);
                html.Append("<figure><img src=\"data:image/png;base64,").Append(Convert.ToBase64String(png.ToArray())).Append("\" alt=\"").Append(E(caption))
                    .Append("\"><figcaption>").Append(E(caption)).Append("</figcaption></figure>\n");
            }
            return html.Append("</body></html>\n").ToString();
        }

        internal static string Csv(RenderedReport r) => string.Join("\r\n", r.Tables.Select(t =>
            string.Concat(new[] { t.Headers }.Concat(t.Rows).Select(row => string.Join(",", row.Select(c => "\"" + c.Replace("\"", "\"\"") + "\"")) + "\r\n"))));

        /// <summary>The text lines that the PDF and the picture show: title, variables, then each table.</summary>
        internal static List<string> Lines(RenderedReport r)
        {
            var lines = new List<string> { r.Title };
            lines.AddRange(r.Variables.Select(v => v.Caption + ": " + v.Value));
            foreach (var t in r.Tables)
                lines.AddRange(new[] { "", t.Title, string.Join(" | ", t.Headers) }.Concat(t.Rows.Select(row => string.Join(" | ", row))));
            return lines;
        }

        /// <summary>A PDF 1.4 file of one page the picture's size: the picture as a JPEG, and over it an invisible dot whose /ActualText (UTF-16BE) is the text lines, for copying and search.</summary>
        internal static byte[] Pdf(RenderedReport r)
        {
            using var bitmap = Draw(r);
            using var jpeg = new MemoryStream();
            bitmap.Save(jpeg, ImageFormat.Jpeg);
            var content = $"/Span << /ActualText <FEFF{Convert.ToHexString(Encoding.BigEndianUnicode.GetBytes(string.Join("\n", Lines(r))))}> >> BDC q {bitmap.Width} 0 0 {bitmap.Height} 0 0 cm /Im0 Do Q BT 3 Tr /F1 1 Tf (.) Tj ET EMC";
            var pdf = new MemoryStream();
            var offsets = new List<long>();
            // Latin-1 writes each char as the one byte of its value, so the JPEG's bytes pass through as a string.
            void Write(string s) { var bytes = Encoding.Latin1.GetBytes(s); pdf.Write(bytes, 0, bytes.Length); }
            void Obj(string body) { offsets.Add(pdf.Position); Write($"{offsets.Count} 0 obj\n{body}\nendobj\n"); }
            Write("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
            Obj("<< /Type /Catalog /Pages 2 0 R >>");
            Obj("<< /Type /Pages /Count 1 /Kids [3 0 R] >>");
            Obj($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {bitmap.Width} {bitmap.Height}] /Resources << /XObject << /Im0 4 0 R >> /Font << /F1 6 0 R >> >> /Contents 5 0 R >>");
            Obj($"<< /Type /XObject /Subtype /Image /Width {bitmap.Width} /Height {bitmap.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {jpeg.Length} >>\nstream\n{Encoding.Latin1.GetString(jpeg.ToArray())}\nendstream");
            Obj($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
            Obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            var xref = pdf.Position;
            Write($"xref\n0 {offsets.Count + 1}\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => $"{o:D10} 00000 n \n"))
                + $"trailer\n<< /Size {offsets.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return pdf.ToArray();
        }

        /// <summary>A PNG of the picture.</summary>
        internal static byte[] Png(RenderedReport r)
        {
            using var bitmap = Draw(r);
            using var png = new MemoryStream();
            bitmap.Save(png, ImageFormat.Png);
            return png.ToArray();
        }

        /// <summary>The picture the PNG and the PDF show: the text lines drawn right to left, then each image variable (a signature) under them at its own size.</summary>
        private static Bitmap Draw(RenderedReport r)
        {
            var lines = Lines(r);
            const int lineHeight = 22, margin = 10;
            using var font = new Font(FontFamily.GenericSansSerif, 12);
            using var format = new StringFormat(StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap);
            int width;
            using (var probe = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(probe))
                width = Math.Clamp(Math.Max((int)lines.Max(line => g.MeasureString(line, font).Width) + 2 * margin + 4, r.Images.Select(i => i.Image.Width + 2 * margin).DefaultIfEmpty().Max()), 400, 4000);
            var bitmap = new Bitmap(width, 2 * margin + lineHeight * lines.Count + r.Images.Sum(i => i.Image.Height));
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (var i = 0; i < lines.Count; i++)
                    g.DrawString(lines[i], font, Brushes.Black, new RectangleF(margin, margin + i * lineHeight, width - 2 * margin, lineHeight), format);
                var y = margin + lineHeight * lines.Count;
                foreach (var (_, image) in r.Images)
                {
                    g.DrawImage(image, width - margin - image.Width, y, image.Width, image.Height);
                    y += image.Height;
                }
            }
            return bitmap;
        }
    }
}
