/*
 * Holds two rights matrices for one acting user, one loaded with folder read rights and one with
 * folder create rights, both filled during construction.
 */
namespace BLL
{
    public class ResolvedRightsMatrixContainer
    {
        private ResolvedRightsMatrix folderUserRead;
        private ResolvedRightsMatrix folderUserCreate;

        public ResolvedRightsMatrixContainer(string actingUserId)
        {
            folderUserRead = new ResolvedRightsMatrix(actingUserId);
            folderUserCreate = new ResolvedRightsMatrix(actingUserId);
            LoadMatrices();
        }

        public void LoadMatrices()
        {
            folderUserRead.LoadMatrixRead();
            folderUserCreate.LoadMatrixCreate();
        }
    }
}
