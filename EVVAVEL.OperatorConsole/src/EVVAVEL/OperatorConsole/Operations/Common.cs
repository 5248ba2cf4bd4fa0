/*
 * Enums used by the Operations code: a three-way setting and a numbered list of rotate-and-flip
 * transforms.
 */
using System.Drawing.Imaging;
using System.Data.SqlTypes;
using System.Windows.Forms;

using ALVATRA = ALVATRA;

using CommonCtrl = CommonControls;
using EVVAVEL.OperatorConsole.Rights;
namespace EVVAVEL.OperatorConsole.Operations
{
    #region public enum eTriStateSetting
    /// <summary>
    /// Default is listed first, so it has value 0 and is what an unset field of this type holds.
    /// </summary>
    public enum eTriStateSetting
    {
        Default,
        Yes,
        No
    }
    #endregion

    #region public enum DblRotateFlipType
    /// <summary>
    /// Specifies the direction along which to do a flip operation.
    /// </summary>
    public enum DblRotateFlipType
    {
        /// <summary>
        /// Numbers run 0 to 15 in this order, which differs from System.Drawing.RotateFlipType, so
        /// converting needs an explicit mapping rather than a cast.
        /// </summary>
        Rotate180FlipXY = 0,
        RotateNoneFlipNone,
        Rotate270FlipXY,
        Rotate90FlipNone,
        Rotate180FlipNone,
        RotateNoneFlipXY,
        Rotate270FlipNone,
        Rotate90FlipXY,
        Rotate180FlipY,
        RotateNoneFlipX,
        Rotate90FlipX,
        Rotate270FlipY,
        RotateNoneFlipY,
        Rotate180FlipX,
        Rotate90FlipY,
        Rotate270FlipX
    }
    #endregion
}
