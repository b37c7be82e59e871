using System.Linq;
using BLL;
using BLL.Tests;
using Xunit;

namespace Client.Tests
{
    [Collection("client")]
    public class UserTests
    {
        [Fact]
        public void TheFirstLoginsUserOwnsADefaultFolderOfEachTypeThatNewItemsGoTo()
        {
            App.Instance.Logoff();
            if (App.Instance.GetUsers(App.Instance.GetAppSession(), false).Count == 0)
                ClientTests.LogInAs("zoe", "pw");
            App.Instance.Logoff();
            ClientTests.LogInAs("zoe", "pw");
            User user = App.Instance.GetActingUser(App.Instance.GetAppSession());
            foreach (FolderTypes type in new[] { FolderTypes.AppointmentFolder, FolderTypes.TaskFolder, FolderTypes.NoteFolder, FolderTypes.ContactFolder })
            {
                Folder folder = user.GetFirstFolderOfType(type);
                Assert.True(folder.IsDefaultFolder && folder.Owner == user && folder.Parent.Owner == user, type.ToString());
            }
            ClientTests.Answer("Water the plants");
            Assert.True(Dialogs.EditTask(null));
            FolderTaskItem task = App.Instance.GetAppSession().FindObject<FolderTaskItem>(DevExpress.Data.Filtering.CriteriaOperator.Parse("Subject = 'Water the plants'"));
            Assert.Same(user, task.Folders.Cast<Folder>().Single().Owner);
        }
    }
}
