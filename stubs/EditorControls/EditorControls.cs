// Stand-in for the editor control library that the site imports and no registry serves: only the
// members that the site calls, with the image manager's host part and the provider's disk work.
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI.Widgets;

namespace Telerik.Web.UI
{
    public class FileManagerDialogConfiguration
    {
        public string ContentProviderTypeName;
    }

    public class UploadedFile
    {
        private HttpPostedFile file;

        public UploadedFile(HttpPostedFile file)
        {
            this.file = file;
        }

        public void SaveAs(string fileName)
        {
            file.SaveAs(fileName);
        }
    }

    public class RadEditor : Control
    {
        public FileManagerDialogConfiguration ImageManager = new FileManagerDialogConfiguration();
        private string result;

        /// <summary>
        /// Runs after the page's Load, so the page has set the provider's type name by then.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HttpRequest request = Context.Request;
            string operation = request.Form["operation"];
            if (operation == null)
            {
                return;
            }
            string path = request.Form["path"];
            string name = request.Form["name"];
            Type type = Type.GetType(ImageManager.ContentProviderTypeName, true);
            FileSystemContentProvider provider = (FileSystemContentProvider)Activator.CreateInstance(type, Context, null, null, null, null, null, null);
            try
            {
                switch (operation)
                {
                    case "StoreFile":
                        HttpPostedFile posted = request.Files["file"];
                        result = provider.StoreFile(new UploadedFile(posted), path, Path.GetFileName(posted.FileName));
                        break;
                    case "DeleteFile":
                        result = provider.DeleteFile(path);
                        break;
                    case "CreateDirectory":
                        result = provider.CreateDirectory(path, name);
                        break;
                    case "DeleteDirectory":
                        result = provider.DeleteDirectory(path);
                        break;
                    case "MoveDirectory":
                        result = provider.MoveDirectory(path, name);
                        break;
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<p>{0}</p><input type=\"file\" name=\"file\" /><input name=\"path\" placeholder=\"path\" /><input name=\"name\" placeholder=\"name\" />", HttpUtility.HtmlEncode(result));
            foreach (string operation in new string[] { "StoreFile", "DeleteFile", "CreateDirectory", "DeleteDirectory", "MoveDirectory" })
            {
                writer.Write("<button name=\"operation\" value=\"{0}\">{0}</button>", operation);
            }
        }
    }
}

namespace Telerik.Web.UI.Widgets
{
    public class FileSystemContentProvider
    {
        private HttpServerUtility server;

        public FileSystemContentProvider(HttpContext context, string[] searchPatterns, string[] viewPaths, string[] uploadPaths, string[] deletePaths, string selectedUrl, string selectedItemTag)
        {
            server = context.Server;
        }

        public virtual string StoreFile(UploadedFile file, string path, string name, params string[] arguments)
        {
            string filePath = path.TrimEnd('/') + "/" + name;
            file.SaveAs(server.MapPath(filePath));
            return filePath;
        }

        public virtual string DeleteFile(string path)
        {
            string fileName = server.MapPath(path);
            if (!File.Exists(fileName))
            {
                // File.Delete passes over a missing file, which would log a delete that did not happen.
                throw new FileNotFoundException("Could not find file " + path);
            }
            File.Delete(fileName);
            return path;
        }

        public virtual string DeleteDirectory(string path)
        {
            Directory.Delete(server.MapPath(path), true);
            return path;
        }

        public virtual string CreateDirectory(string path, string name)
        {
            string directoryPath = path.TrimEnd('/') + "/" + name;
            Directory.CreateDirectory(server.MapPath(directoryPath));
            return directoryPath;
        }

        public virtual string MoveDirectory(string path, string newPath)
        {
            Directory.Move(server.MapPath(path), server.MapPath(newPath));
            return newPath;
        }
    }
}
