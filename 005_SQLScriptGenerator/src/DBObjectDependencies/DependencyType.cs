/*
 * Kinds of dependency link between database objects.
 */
namespace DBObjectDependencies
{
    enum DependencyType
    {
        Parent,
        NonSqlObject,
        Reference
    }
}
