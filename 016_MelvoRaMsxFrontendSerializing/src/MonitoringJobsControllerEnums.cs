/*
 * Groups four option enums, each numbered implicitly from 0 in declaration order; reordering
 * members changes their numeric values.
 */
namespace MelvoRa.Msx.Frontend.Serializing
{
    public enum ViewMode
    {
        Detailed,
        Compact
    }

    public enum DirectionOption
    {
        Inbox,
        Outbox,
        All
    }

    public enum DocumentType
    {
        AllDocuments,
        UserDocuments,
        MasterDocumentsOverwritable,
        MasterDocumentsNotOverwritable
    }

    public enum InjectionTargetOption
    {
        BeforeJobs,
        AfterJobs,
        Alljobs
    }
}
