/*
 * Maps a file extension to an attachment category, and a category to the kind of viewer that shows
 * it. ShouldCollect relies on the extension lookup, and GetViewerType takes the category that
 * lookup returns, so callers can chain extension to type to viewer.
 */
using System;

namespace SurveyToGo.Pocket
{
    public class AttachmentTypeHandler
    {
        /// <summary>
        /// True for any extension that GetAttachemntType maps to something other than None. For
        /// example, ".mp3" gives Sound and is collected, while ".txt" is not.
        /// </summary>
        public static bool ShouldCollect(string inExtension)
        {
            ServerClientEnums.eAttachmentType type = GetAttachemntType(inExtension);
            return (type != ServerClientEnums.eAttachmentType.None);
        }

        /// <summary>
        /// Sound shares the Video viewer and Signiture shares the Picture viewer. None and any
        /// unlisted value give Unknown.
        /// </summary>
        public static eViewerType GetViewerType(ServerClientEnums.eAttachmentType inType)
        {
            eViewerType type = eViewerType.Unknown;
            switch (inType)
            {
                case ServerClientEnums.eAttachmentType.Sound:
                case ServerClientEnums.eAttachmentType.Video:
                    type = eViewerType.Video;
                    break;
                case ServerClientEnums.eAttachmentType.Picture:
                case ServerClientEnums.eAttachmentType.Signiture:
                    type = eViewerType.Picture;
                    break;
                case ServerClientEnums.eAttachmentType.None:
                default:
                    type = eViewerType.Unknown;
                    break;
            }

            return type;

        }

        /// <summary>
        /// The match needs the leading dot and ignores case through ToUpper: ".Jpg" becomes ".JPG"
        /// and gives Picture, while "jpg" gives None. Null is swapped for an empty string so
        /// ToUpper cannot throw, and it also ends as None. No extension here yields Signiture.
        /// </summary>
        public static ServerClientEnums.eAttachmentType GetAttachemntType(string inExtension)
        {
            ServerClientEnums.eAttachmentType type = ServerClientEnums.eAttachmentType.None;

            inExtension = (inExtension == null) ? string.Empty : inExtension;

            switch (inExtension.ToUpper())
            {
                case ".JPG":
                case ".JPEG":
                case ".BMP":
                case ".PNG":
                case ".GIF":
                    type = ServerClientEnums.eAttachmentType.Picture;
                    break;
                case ".WAV":
                case ".WMA":
                case ".MP3":
                    type = ServerClientEnums.eAttachmentType.Sound;
                    break;
                case ".AVI":
                case ".MPG":
                case ".MPEG":
                case ".WMV":
                case ".3GP":
                    type = ServerClientEnums.eAttachmentType.Video;
                    break;
            }

            return type;
        }

    }
}
