/*
 * Shows one recorded subject as a list-view row: the timestamp formatted with the current
 * culture's date format, followed by the subject's name.
 */
using System;
using SurveyToGo.Logic;

namespace SurveyToGo.Storing.GUI
{
	public class SubjectItem : System.Windows.Forms.ListViewItem
	{
		protected Subject mSubject;

		#region Constructor, Destructor

		public SubjectItem(Subject inSubject)
			: base()
		{
			System.Globalization.CultureInfo xCultureInfoEU = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.LCID, true);


			Text = inSubject.mTimeStamp.ToString(xCultureInfoEU.DateTimeFormat);
		
			// An empty name falls back to a numbered label padded to two digits, so ID 7 gives
			// "Subject 07" and ID 123 gives "Subject 123".
			SubItems.Add(inSubject.mName != String.Empty ? inSubject.mName : "Subject " + String.Format("{0:D2}", inSubject.ID));
			
			ImageIndex = 0;

			mSubject = inSubject;
		}

		#endregion
		
		#region Public Properties

		public Subject Subject
		{
			get { return mSubject; }
		}

		#endregion
	}
}
