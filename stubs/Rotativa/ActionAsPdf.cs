// Stand-in for Rotativa's ActionAsPdf, which no registry here serves: it renders an action of this
// site within the request, so the action sees the visitor's session, turns the HTML into a PDF with
// Debian's wkhtmltopdf and sends the PDF as an attachment.
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Rotativa
{
    public class ActionAsPdf : ActionResult
    {
        private readonly string action;
        private readonly object routeValues;

        public ActionAsPdf(string action, object routeValues)
        {
            this.action = action;
            this.routeValues = routeValues;
        }

        public string FileName { get; set; }

        public override void ExecuteResult(ControllerContext context)
        {
            var viewContext = new ViewContext(context, new WebFormView(context, "~/"), new ViewDataDictionary(), new TempDataDictionary(), new StringWriter());
            string html = "<meta charset=\"utf-8\">" + new HtmlHelper(viewContext, new ViewPage()).Action(action, routeValues);
            var start = new ProcessStartInfo("wkhtmltopdf", "--quiet - -")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            var pdf = new MemoryStream();
            using (Process process = Process.Start(start))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(html);
                process.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                process.StandardInput.Close();
                process.StandardOutput.BaseStream.CopyTo(pdf);
                process.WaitForExit();
            }
            var response = context.HttpContext.Response;
            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", "attachment; filename=" + FileName);
            response.BinaryWrite(pdf.ToArray());
        }
    }
}
