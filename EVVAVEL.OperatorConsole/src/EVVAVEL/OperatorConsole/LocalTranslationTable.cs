using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// A project's translation table as an item of ManageCustomFields' table list: shows its name, keeps its ID.
    /// </summary>
    public class LocalTranslationTable
    {
        private TranslationTable mTable;

        public LocalTranslationTable(TranslationTable inTable)
        {
            mTable = inTable;
        }

        public int ID
        {
            get { return mTable.ID; }
        }

        public override string ToString()
        {
            return mTable.Name;
        }
    }
}
