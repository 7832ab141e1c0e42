/*
 * Result codes carried in server replies; in each enum the success member is 0 and the failure
 * member is 1.
 */
namespace core.ProtoEnum
{
    public enum GeneralErrorResult
    {
        GENERAL_SUCCESS,
        GENERAL_FAILED,
    }

    public enum StarLengResult
    {
        SL_SUCCESS,
        SL_FAILED,
    }

    public enum EnhanceEquipResult
    {
        ENHANCE_EQUIP_SUCCESS,
        ENHANCE_EQUIP_FAILED,
    }
}
