/*
 * Two read-only event-argument carriers. One passes a progress range (minimum, maximum, current
 * value and step) to handlers, and the other passes a text message. Each copies its constructor
 * arguments into private fields.
 */
using System;

namespace Main
{
	public class InitProcessParamsEventArgs : EventArgs
	{
		private int mMinimum;
		private int mMaximum;
		private int mValue;
		private int mStep;

		public InitProcessParamsEventArgs(int inMinimum, int inMaximum, int inValue, int inStep)
		{
			mMinimum = inMinimum;
			mMaximum = inMaximum;
			mValue = inValue;
			mStep = inStep;
		}

		public int Minimum { get { return mMinimum; } }

		public int Maximum { get { return mMaximum; } }

		public int Value { get { return mValue; } }

		public int Step { get { return mStep; } }
	}

	public class DisplayProcessMessageEventArgs : EventArgs
	{
		/// <summary>
		/// This starts empty, but the constructor always overwrites it with the argument, which may
		/// be null.
		/// </summary>
		private string mMessage = string.Empty;

		public DisplayProcessMessageEventArgs(string inMessage)
		{
			mMessage = inMessage;
		}

		public string Message { get { return mMessage; } }
	}
}
