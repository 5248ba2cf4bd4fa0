/*
 * Supplies branding images and names through a lazily created single instance that holds a
 * ClientCustomizationInfo. When GenInfo.NoSTGBrand is set, the image getters load custom images
 * from the configured paths and cache them. Relative paths are resolved against GenInfo.AppDir. If
 * no custom image is found, an out flag tells the caller to hide the image. Without custom
 * branding, the built-in resource images are returned and the name getters return null.
 */
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace SurveyToGo.Pocket
{
    public class ClientCustomizations
    {
        private ClientCustomizationInfo mCustomInfo;

        private Image mMainLogo = null;
        private Image mPDAHeader = null;

        private static ClientCustomizations sInstance = null;

        /// <summary>
        /// Falls back to an empty ClientCustomizationInfo when none is loaded, so the getters can
        /// read its properties without null checks. Its paths and names are then null.
        /// </summary>
        private ClientCustomizations()
        {
            ClientCustomizationInfo customInfo = LoadCustomInfo();

            if(customInfo == null)
            {
                customInfo = new ClientCustomizationInfo();
            }

            mCustomInfo = customInfo;
        }

        private ClientCustomizationInfo LoadCustomInfo()
        {
            return null;
        }

        /// <summary>
        /// Created on first access and reused after that, so the cached images live as long as the
        /// static field.
        /// </summary>
        public static ClientCustomizations Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new ClientCustomizations();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// A rooted path is returned unchanged. A relative one such as "logo.png" is combined with
        /// GenInfo.AppDir.
        /// </summary>
        private string GetPath(string inPath)
        {
            string path = inPath;
            if (!Path.IsPathRooted(inPath))
            {
                path = Path.Combine(SurveyToGo.Pocket.GenInfo.AppDir, inPath);
            }
            return path;
        }

        /// <summary>
        /// The loaded image is cached in mMainLogo, so the file is read only once. While nothing is
        /// cached, File.Exists is checked again on each call.
        /// </summary>
        private Image FindCustomMainLogoImage()
        {
            if (mMainLogo == null && File.Exists(GetPath(mCustomInfo.MainLogoImagePath)))
            {
                mMainLogo = Image.FromFile(GetPath(mCustomInfo.MainLogoImagePath));
            }

            return mMainLogo;
        }

        /// <summary>
        /// The out flag becomes true only when custom branding is on and no custom image is found.
        /// The built-in logo is still returned in that case, so callers must check the flag. Any
        /// exception is swallowed, and the built-in logo is returned with the flag as it stood when
        /// the exception was thrown.
        /// </summary>
        public Image GetMainLogoImage(out bool outDoNotShowLogo)
        {
            outDoNotShowLogo = false;

            Image img = SurveyToGo.Resources.ResMgr.LorbenixLogo;

            try
            {
                if (SurveyToGo.Pocket.GenInfo.NoSTGBrand) //We need Custom Branding
                {
                    //Check if we have the file we need
                    Image customImg = FindCustomMainLogoImage();
                    if (customImg != null)
                    {
                        img = customImg;
                    }
                    else
                    {
                        outDoNotShowLogo = true;
                        
                    }
                }
            }
            catch
            {
            }

            return img;
        }

      

        private Image FindCustomPDAHeaderImage()
        {
            if (mPDAHeader == null && File.Exists(GetPath(mCustomInfo.PDAHeaderImagePath)))
            {
                mPDAHeader = Image.FromFile(GetPath(mCustomInfo.PDAHeaderImagePath));
            }

            return mPDAHeader;
        }

        /// <summary>
        /// Same pattern as GetMainLogoImage, using the header path, the mPDAHeader cache and the
        /// built-in header image.
        /// </summary>
        public Image GetPDAHeaderImage(out bool outDoNotShowLogo)
        {
            outDoNotShowLogo = false;

            Image img = SurveyToGo.Resources.ResMgr.HeaderImage;

            try
            {
                if (SurveyToGo.Pocket.GenInfo.NoSTGBrand) //We need Custom Branding
                {
                    //Check if we have the file we need
                    Image customImg = FindCustomPDAHeaderImage();
                    if (customImg != null)
                    {
                        img = customImg;
                    }
                    else
                    {
                        outDoNotShowLogo = true;
                    }
                }
            }
            catch
            {
            }

            return img;
        }

        /// <summary>
        /// Null unless GenInfo.NoSTGBrand is set, and otherwise the configured AppName.
        /// GetInstallName follows the same rule.
        /// </summary>
        public string GetAppName()
        {
            string appName = null;

            if (GenInfo.NoSTGBrand)
            {
                appName = mCustomInfo.AppName;
            }

            return appName;
        }

        public string GetInstallName()
        {
            string installName = null;

            if (GenInfo.NoSTGBrand)
            {
                installName = mCustomInfo.InstallName;
            }

            return installName;
        }
    }
}
