/*
 * Declares class SoSanh, which has no members and does no work.
 */
using System.Web;

namespace RenviRex
{
    public class SoSanh
    {
    }
}
