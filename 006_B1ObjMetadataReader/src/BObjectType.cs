/*
 * Enumerates object kinds, with 0 meaning the object does not exist.
 */
namespace B1_ObjMetadataReader
{
    public enum BObjectType
    {
        bot_NotExists       = 0,
        bot_Abstract        = 1,
        bot_Noun            = 2,
        bot_Operation       = 3,
        bot_History         = 4
    } ;
}
