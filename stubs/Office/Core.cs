// Plain stand-in for Office core (Microsoft.Office.Core, office.dll), written for this add-in:
// only the enum values it uses. It is not the real library.
namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse = 0, msoTrue = -1, msoCTrue = 1 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
}
