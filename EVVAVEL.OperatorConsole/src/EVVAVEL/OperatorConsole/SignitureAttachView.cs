namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Shows a signature attachment: the field client stores a signature as a bitmap, so it is shown as a picture.
	/// </summary>
	public class SignitureAttachView : PicAttachView
	{
		public SignitureAttachView()
		{
			this.Name = "SignitureAttachView";
		}
	}
}
