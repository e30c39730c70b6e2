/*
 * Logout reply type that adds no fields to what BaseResponse declares.
 */
namespace Fendetix
{
    internal sealed class AuthLogoutResponse : BaseResponse
    {
    }
}
