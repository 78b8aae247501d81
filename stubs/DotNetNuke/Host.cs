// Stand-in for the DotNetNuke host around a module: the module base classes, the portal's settings,
// its users (the site's appSettings "User.{id}.DisplayName" and "User.{id}.PhotoURL"), its file store
// (the files on disk under the portal's home folder) and the file picker. Sign-in is the site's own
// forms authentication, whose user name is the user's id.
namespace DotNetNuke.Entities.Modules
{
    using System.Web.UI;
    using DotNetNuke.Entities.Portals;

    public class PortalModuleBase : UserControl
    {
        public int PortalId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// The signed-in user's id, -1 for an anonymous visitor.
        /// </summary>
        public int UserId
        {
            get
            {
                return Request.IsAuthenticated ? int.Parse(Context.User.Identity.Name) : -1;
            }
        }

        public PortalSettings PortalSettings
        {
            get
            {
                return new PortalSettings(PortalId);
            }
        }

        /// <summary>
        /// The URL of this page showing the module's edit control.
        /// </summary>
        public string EditUrl()
        {
            return Request.Path + "?ctl=Edit";
        }
    }

    public class ModuleSettingsBase : PortalModuleBase
    {
    }
}

namespace DotNetNuke.Entities.Portals
{
    using System.Web;

    public class PortalSettings
    {
        public PortalSettings(int portalId)
        {
            HomeDirectory = VirtualPathUtility.ToAbsolute("~/Portals/" + portalId + "/");
        }

        /// <summary>
        /// The URL of the portal's home folder, ending in "/".
        /// </summary>
        public string HomeDirectory { get; private set; }
    }
}

namespace DotNetNuke.Entities.Users
{
    using System.Configuration;

    public class UserController
    {
        /// <summary>
        /// The user from the site's list, null when there is none with that id.
        /// </summary>
        public static UserInfo GetUserById(int portalId, int userId)
        {
            string displayName = ConfigurationManager.AppSettings["User." + userId + ".DisplayName"];
            if (displayName == null)
            {
                return null;
            }

            UserInfo user = new UserInfo();
            user.DisplayName = displayName;
            user.Profile.PhotoURL = ConfigurationManager.AppSettings["User." + userId + ".PhotoURL"];
            return user;
        }
    }

    public class UserInfo
    {
        private readonly UserProfile _profile = new UserProfile();

        public string DisplayName { get; set; }

        public UserProfile Profile
        {
            get
            {
                return _profile;
            }
        }
    }

    public class UserProfile
    {
        public string PhotoURL { get; set; }
    }
}

namespace DotNetNuke.Services.FileSystem
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web.Hosting;
    using DotNetNuke.Entities.Portals;

    public class FileController
    {
        public FileInfo GetFileById(int fileId, int portalId)
        {
            return GetFiles(portalId).FirstOrDefault(file => file.FileId == fileId);
        }

        /// <summary>
        /// Every file under the portal's home folder, in path order. A file's id is a number made
        /// from its path, so it stays the same while the file is there.
        /// </summary>
        public static List<FileInfo> GetFiles(int portalId)
        {
            string home = HostingEnvironment.MapPath(new PortalSettings(portalId).HomeDirectory).TrimEnd('/') + "/";
            List<FileInfo> files = new List<FileInfo>();
            foreach (string path in Directory.GetFiles(home, "*", SearchOption.AllDirectories).OrderBy(path => path))
            {
                string relativePath = path.Substring(home.Length);
                int nameStart = relativePath.LastIndexOf('/') + 1;
                FileInfo file = new FileInfo();
                file.FileId = relativePath.Aggregate(17, (id, c) => unchecked((id * 31) + c)) & int.MaxValue;
                file.Folder = relativePath.Substring(0, nameStart);
                file.FileName = relativePath.Substring(nameStart);
                files.Add(file);
            }

            return files;
        }
    }

    public class FileInfo
    {
        public int FileId { get; set; }

        /// <summary>
        /// The folder relative to the portal's home folder, ending in "/" (empty for the home folder).
        /// </summary>
        public string Folder { get; set; }

        public string FileName { get; set; }
    }
}

namespace DotNetNuke.Web.UI.WebControls
{
    using System;
    using System.Web.UI.WebControls;
    using DotNetNuke.Entities.Portals;
    using DotNetNuke.Services.FileSystem;

    /// <summary>
    /// A list of the portal's files to pick one from, or none.
    /// </summary>
    public class DnnFilePicker : DropDownList
    {
        /// <summary>
        /// The picked file's id, 0 when none is picked.
        /// </summary>
        public int FileID
        {
            get
            {
                return string.IsNullOrEmpty(SelectedValue) ? 0 : int.Parse(SelectedValue);
            }
        }

        /// <summary>
        /// Setting the portal's home folder URL followed by a file's folder and name picks that file.
        /// </summary>
        public string FilePath
        {
            set
            {
                string homeDirectory = new PortalSettings(0).HomeDirectory;
                foreach (ListItem item in Items)
                {
                    item.Selected = homeDirectory + item.Text == value;
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            Items.Add(new ListItem("-", string.Empty));
            foreach (FileInfo file in FileController.GetFiles(0))
            {
                Items.Add(new ListItem(file.Folder + file.FileName, file.FileId.ToString()));
            }

            base.OnInit(e);
        }
    }
}
