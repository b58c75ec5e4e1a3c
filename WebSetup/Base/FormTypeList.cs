/*
 * Defines a byte-backed enum naming three ordered stages: Before (0), On (1) and After (2).
 */
using System.Windows.Forms;

namespace WebSetup.Base
{
    public enum FormTypeList : byte
    {
        Before = 0,
        On =1,
        After = 2
    }
}
