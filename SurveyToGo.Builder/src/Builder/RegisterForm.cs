/*
 * Checks at startup that a stored product key is valid for the current major version, and shows a
 * modal registration dialog when it is not. DoRegister reads the key from the registry and
 * compares the key's version with the major version of the program. When the check fails, Register
 * opens the form with the required version. The form's panel handler accepts only a key whose
 * version is high enough, then closes the dialog with OK. DoRegister then writes the accepted key
 * back to the registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// Summary description for RegisterForm.
	/// </summary>
	public class RegisterForm : System.Windows.Forms.Form
	{
		private KeyUser.RegisterPanel registerPanel1;
		private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Set only when the panel supplies a key that is accepted; Register reads it after
        /// ShowDialog returns OK.
        /// </summary>
        private ProductRegister.PresentKey mKey;
        /// <summary>
        /// Minimum key version the dialog accepts, set by Register before the dialog is shown.
        /// </summary>
        private int mVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Returns true straight away for INET installs. Otherwise it returns true when the stored
        /// key is recent enough, or when the user registers a new one.
        /// </summary>
        public static bool DoRegister(System.Windows.Forms.IWin32Window inParent)
        {
            bool lVerify = false;
            if (!SurveyToGo.ControlLib.GeneralInfo.IsINETInstall)
            {
                ProductRegister.PresentKey lKey;
                string lStrKey = (string)RegistryServices.RegServices.GetCommonValue(RegistryServices.eCommonRegValNames.RegisterKey, string.Empty);
                // Stays 0 when no key is stored or the key cannot be read, so any current major
                // version of 1 or more fails the check.
                int lAvalKeyVersion = 0;

                // A malformed stored key throws inside this block; the empty catch leaves the
                // version at 0 and leads to the registration dialog.
                try
                {
                    if ((null != lStrKey) && (string.Empty != lStrKey))
                    {
                        lKey = new ProductRegister.PresentKey(lStrKey);
                        lAvalKeyVersion = ProductRegister.KeyCreator.GetVersionFromKey(lKey);
                    }
                }catch
                {}
                string lCurrentVersion = SurveyToGo.About.AboutForm.GetMainVersion();
                // The part before the first dot is the major version; for example "5.2.1" gives 5,
                // and a stored key of version 4 then fails the check.
                int lCurrentKeyVersion = int.Parse(lCurrentVersion.Split('.')[0]);
                lVerify = (lAvalKeyVersion >= lCurrentKeyVersion);
                if (!lVerify)
                {
                    // Verification failed. -> register
                    lVerify = Register(inParent, lCurrentKeyVersion, out lKey);
                    // The key is written to the registry only after the dialog returns OK, so
                    // cancelling leaves the stored value untouched.
                    if (lVerify)
                        RegistryServices.RegServices.SetCommonValue(RegistryServices.eCommonRegValNames.RegisterKey, lKey.ToString());
                }
            }
            else
                lVerify = true;
            
            return lVerify;
        }

        /// <summary>
        /// outKey stays null unless the dialog closes with OK.
        /// </summary>
        private static bool Register(System.Windows.Forms.IWin32Window inParent, int inVersion, out ProductRegister.PresentKey outKey)
        {
            bool lRegistered = false;
            RegisterForm lfrmReg = new RegisterForm();
            lfrmReg.mVersion = inVersion;
            outKey = null;
            if (DialogResult.OK == lfrmReg.ShowDialog(inParent))
            {
                lRegistered = true;
                outKey = lfrmReg.mKey;
            }
            return lRegistered;
        }


		public RegisterForm()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterForm));
            this.registerPanel1 = new KeyUser.RegisterPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            //
            // registerPanel1
            //
            this.registerPanel1.Location = new System.Drawing.Point(8, 96);
            this.registerPanel1.Name = "registerPanel1";
            this.registerPanel1.Size = new System.Drawing.Size(408, 168);
            this.registerPanel1.TabIndex = 0;
            this.registerPanel1.Tag = "0";
            this.registerPanel1.Register += new KeyUser.RegisterPanel.RegisterHandler(this.registerPanel1_Register);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(416, 88);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // RegisterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(416, 261);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.registerPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Register";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handles the panel's Register event and returns to it whether the key was accepted. An
        /// exception while reading the key's version is swallowed and counts as a rejection.
        /// </summary>
        private bool registerPanel1_Register(ProductRegister.PresentKey inKey)
        {
            bool retVal = false;

            try
            {
                // The assignment stores the version comparison in retVal. A key at least as new as
                // mVersion is kept, and setting DialogResult to OK ends the modal ShowDialog in
                // Register.
                if (retVal = (ProductRegister.KeyCreator.GetVersionFromKey(inKey) >= this.mVersion))
                {
                    this.mKey = inKey;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch {}

            return retVal;
        }
    }
}
