/*
 * Combo box that completes typed text from its own items and keeps those items in a cache chosen
 * by CacheType. Entering the control loads that cache once. Typing extends the text to the first
 * matching item. Validation either raises NotInList or adds the text as a new item. Dispose writes
 * the items added after the load back through RegServices.AddToCache.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace SurveyToGo.ControlLib
{
	public class ComboAutoComplete : ComboBox
	{
		
		/// <summary>
		/// Raised from validation when LimitToList is set and the text matches no item; handlers
		/// get the validation's CancelEventArgs.
		/// </summary>
		public event CancelEventHandler NotInList;
		private SurveyToGo.RegistryServices.eCacheType mCacheType = SurveyToGo.RegistryServices.eCacheType.ectNone ;
		private bool mSaveOnDispose = true;
		private bool mAutoComplete = true;
		private int mMaxCacheSize = 100;
		private bool mLimitToList;
		private bool mInEditMode;
		/// <summary>
		/// Item count right after the cache load; items from this index on are saved on dispose. It
		/// stays 0 if no cache was loaded, so then every item counts as new.
		/// </summary>
		private int mFirstNewIndex;
		private bool mCacheLoaded = false;


		[Category("SurveyToGo")]
		public SurveyToGo.RegistryServices.eCacheType CacheType
		{
			get{return mCacheType;}
			set
			{
				mCacheType = value;
				// Forces the next entry into the control to reload the items for the new cache
				// type.
				mCacheLoaded = false;
			}
		}

		[Category("SurveyToGo")]
		public bool SaveOnDispose
		{
			get{return mSaveOnDispose;}
			set{mSaveOnDispose = value;}
		}

		[Category("SurveyToGo")]
		public int MaxCacheSize
		{
			get{return mMaxCacheSize;}
			set{mMaxCacheSize = value;}
		}

		[Category("Behavior")]
		public bool LimitToList
		{
			get{return mLimitToList;}
			set{mLimitToList = value;}
		}

		[Category("Behavior")]
		public bool AutoComplete
		{
			get{return mAutoComplete;}
			set{mAutoComplete = value;}
		}

		public ComboAutoComplete()
		{
		}

		protected override void Dispose(bool disposing)
		{
			int numNewItems = this.Items.Count - this.mFirstNewIndex;
			if (this.SaveOnDispose && numNewItems>0 && this.CacheType != SurveyToGo.RegistryServices.eCacheType.ectNone)
			{
				string[] newCache = new string[numNewItems];
				for (int i=0; i<newCache.Length; i++)
					newCache[i] = this.Items[i+this.mFirstNewIndex].ToString();
				
				SurveyToGo.RegistryServices.RegServices.AddToCache(newCache,this.CacheType,this.MaxCacheSize);
			}
			base.Dispose(disposing);
		}

		protected virtual void OnNotInList(CancelEventArgs e)
		{
			if (NotInList != null)
				NotInList(this, e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (mInEditMode && this.AutoComplete)
			{
				string query = this.Text;
				int index = (query == String.Empty) ? -1 : this.FindString(query);
				if (index >= 0)
				{
					// Cleared while Text is reassigned so the nested TextChanged does not
					// autocomplete again.
					mInEditMode = false;
					// Keeps the typed characters and appends the rest of the match: typed "ap" and
					// item "Apple" give "apple", and the Select below marks "ple".
					string part = this.Items[index].ToString().Substring(query.Length);
					string text = query + part;
					this.Text = text;
					mInEditMode = true;
					this.Select(query.Length, part.Length);
				}
				
			}
			base.OnTextChanged (e);
		}


		/// <summary>
		/// A non-empty value is stored with one trailing space, and reading strips one trailing
		/// space, so callers get back what they set.
		/// </summary>
		public override string Text
		{
			get
			{
                string outStr = base.Text;
                if (base.Text != String.Empty && base.Text[base.Text.Length - 1] == ' ')
                {
                    int lastChar = base.Text.Length - 1;
                    outStr = base.Text.Substring(0, lastChar);
                }
                return outStr;
			}
			set
			{
				if (value != string.Empty)
					base.Text = value + ' ';
				else
					base.Text = value;

			}
		}

		/// <summary>
		/// Runs the validation logic directly; the arguments start with Cancel already true.
		/// </summary>
		public void Validate()
		{
			OnValidating(new CancelEventArgs(true));
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			int index = this.FindStringExact(this.Text);

			if (index == -1)
			{
				if (this.LimitToList)
					OnNotInList(e);
				else
				{
					if (this.Text != String.Empty)
						this.Items.Add(this.Text);
				}
			}


			base.OnValidating(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Backspace and Delete turn autocompletion off until another key is pressed, so a
			// deletion is not undone by a new completion.
			mInEditMode = (e.KeyCode != Keys.Back && !(e.KeyCode == Keys.Delete));

			base.OnKeyDown (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
			this.ReLoadContent();
		}

		protected void ReLoadContent()
		{
			if (this.CacheType != SurveyToGo.RegistryServices.eCacheType.ectNone && mCacheLoaded == false)
			{
				string[] cache = SurveyToGo.RegistryServices.RegServices.GetCache(this.CacheType);
				this.Items.Clear();
				foreach (string str in cache)
				{
					// Skips empty entries and exact duplicates.
					if (str != string.Empty && FindStringExact(str) < 0)
						this.Items.Add(str);
				}
				mCacheLoaded = true;
				mFirstNewIndex = this.Items.Count;
			}
		}
	}

	internal class SelectableColor
	{
		private Color _color;
		private bool _selected;
		private bool _hotTrack;

		public Color Color { get { return _color; } set { _color = value; } }
		public bool Selected { get { return _selected; } set { _selected = value; } }
		public bool HotTrack { get { return _hotTrack; } set { _hotTrack = value; } }


		public SelectableColor(Color color)
		{
			_color = color;
		}
	}
}
