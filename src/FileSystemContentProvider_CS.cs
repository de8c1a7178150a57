using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Telerik.Web.UI.Widgets;
using System.Diagnostics;

namespace FileSystemContentProviderExample
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected RadEditor RadEditor1;

        /// <summary>
        /// The image manager is given the provider by assembly-qualified type name, so it builds
        /// the instance itself. This runs on every load so each request's dialog configuration
        /// points at the logging provider.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RadEditor1.ImageManager.ContentProviderTypeName = typeof(MyContentProvider).AssemblyQualifiedName;
        }
    }

    public class MyContentProvider : FileSystemContentProvider
    {
        /// <summary>
        /// The parameter list must match the base constructor, because the editor creates the
        /// provider from its type name with these arguments.
        /// </summary>
        public MyContentProvider(System.Web.HttpContext context, string[] searchPatterns, string[] viewPaths, string[] uploadPaths, string[] deletePaths, string selectedUrl, string selectedItemTag)
            : base(context, searchPatterns, viewPaths, uploadPaths, deletePaths, selectedUrl, selectedItemTag)
        {

        }

        #region disk operations to track

        /// <summary>
        /// Calling the base first means an entry is written only after the operation returns
        /// without throwing. The logged text is whatever the base returns, not necessarily the path
        /// passed in.
        /// </summary>
        public override string StoreFile(Telerik.Web.UI.UploadedFile file, string path, string name, params string[] arguments)
        {
            string res = base.StoreFile(file, path, name, arguments);
            WriteLogEntry(res, IOOperationType.FileUploaded);
            return res;
        }

        public override string DeleteFile(string path)
        {
            string res = base.DeleteFile(path);
            WriteLogEntry(res, IOOperationType.FileDeleted);
            return res;
        }

        public override string DeleteDirectory(string path)
        {
            string res = base.DeleteDirectory(path);
            WriteLogEntry(res, IOOperationType.DirectoryDeleted);
            return res;
        }

        public override string CreateDirectory(string path, string name)
        {
            string res = base.CreateDirectory(path, name);
            WriteLogEntry(res, IOOperationType.DirectoryCreated);
            return res;
        }

        /// <summary>
        /// Only directory moves are overridden, so other moves and renames reach the base without
        /// producing a log entry.
        /// </summary>
        public override string MoveDirectory(string path, string newPath)
        {
            string res = base.MoveDirectory(path, newPath);
            WriteLogEntry(res, IOOperationType.DirectoryMoved);
            return res;
        }

        #endregion

        #region private helper methods
        /// <summary>
        /// A new EventLog is opened for every logged operation.
        /// </summary>
        private void WriteLogEntry(string path, IOOperationType ioType)
        {
            using (EventLog log = new EventLog("Application"))
            {
                // WriteEntry registers this source if it does not exist yet, which needs rights the
                // web process may lack, so the first write can throw and fail the operation that
                // already succeeded.
                log.Source = "Telerik RadEditor Image Manager"; //arbitrary event source name
                switch (ioType)
                {
                    case IOOperationType.FileUploaded:
                        log.WriteEntry("File uploaded: " + path, EventLogEntryType.Information);
                        break;
                    case IOOperationType.FileDeleted:
                        log.WriteEntry("File deleted: " + path, EventLogEntryType.Information);
                        break;
                    case IOOperationType.DirectoryCreated:
                        log.WriteEntry("Directory created: " + path, EventLogEntryType.Information);
                        break;
                    case IOOperationType.DirectoryDeleted:
                        log.WriteEntry("Directory deleted: " + path, EventLogEntryType.Information);
                        break;
                    case IOOperationType.DirectoryMoved:
                        log.WriteEntry("Directory moved: " + path, EventLogEntryType.Information);
                        break;
                    // Any other value writes nothing.
                    default:
                        break;
                }
            }
        }
        #endregion
    }

    public enum IOOperationType
    {
        FileUploaded,
        FileDeleted,
        DirectoryCreated,
        DirectoryDeleted,
        DirectoryMoved
    }
}
