// Stand-in for Rotativa's ActionAsPdf, which no registry here serves: it renders an action of this
// site to PDF with Debian's wkhtmltopdf and sends the PDF as an attachment.
using System.Diagnostics;
using System.IO;
using System.Web.Mvc;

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
            string controller = (string)context.RouteData.Values["controller"];
            string url = new UrlHelper(context.RequestContext).Action(action, controller, routeValues, context.HttpContext.Request.Url.Scheme);
            var start = new ProcessStartInfo("wkhtmltopdf", "--quiet \"" + url + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            var pdf = new MemoryStream();
            using (Process process = Process.Start(start))
            {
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
