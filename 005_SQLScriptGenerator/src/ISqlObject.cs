/*
 * Common contract for scripted database objects: their name, object id and type id.
 */
namespace SQLScriptGenerator
{
    public interface ISqlObject
    {
        SqlObjectName Name
        {
            get;
        }
        int Object_ID
        {
            get;
        }
        string TypeID
        {
            get;
        }
    }
}
