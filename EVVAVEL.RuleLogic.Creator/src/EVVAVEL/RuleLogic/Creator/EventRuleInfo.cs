using System;
using System.Runtime.Serialization;

namespace EVVAVEL.RuleLogic.Creator {
	/// <summary>
	/// Rule을 담고 있는 정보.
	/// </summary>
	[Serializable()]
	public class EventRuleInfo : GuidBasedInfo{
		//==============================================================
		// Fields
		private string mRuleCode;
		private object mAdditionalData;


		//==============================================================
		// Constructors
		/// <summary>
		/// 생성자.
		/// </summary>
		/// <param name="inID">고유한 아이디.</param>
		public EventRuleInfo(Guid inID, string inRuleCode) 
			: base(inID) {
			// The code is kept as given, so null or blank is accepted and simply makes IsEmpty
			// true.
			this.mRuleCode = inRuleCode;
		}


		//==============================================================
		// Properties
		/// <summary>
		/// 비어있는지 확인.
		/// </summary>
		public override bool IsEmpty {
			get{
				// IsNullOrEmpty runs first so Trim is never called on null; a code of only spaces
				// or tabs also counts as empty.
				return string.IsNullOrEmpty(mRuleCode) || mRuleCode.Trim() == string.Empty;
			}
		} // IsEmpty

		/// <summary>
		/// Rule 코드.
		/// </summary>
		public string RuleCode{
			get{ return this.mRuleCode; }
			set{ this.mRuleCode = value; }
		}

		/// <summary>
		/// 추가 데이터.
		/// </summary>
		public object AdditionalData {
			get{ return this.mAdditionalData; }
			set{ this.mAdditionalData = value; }
		}

		//==============================================================
		// Construction
		protected EventRuleInfo(SerializationInfo inInfo, StreamingContext inContext) 
			: base (inInfo, inContext)  {
		}

		/// <summary>
		/// 직렬화를 위한 데이터 세팅.
		/// </summary>
		protected override void SetToSerial() {
			base.SetToSerial();
			// 기본 데이터
			this.SetValue("RuleCode", this.mRuleCode);
			this.SetValue("AdditionalData", mAdditionalData);
		} // SetToSerial()

		/// <summary>
		/// 직렬화 데이터로 초기화.
		/// </summary>
		protected override void InitFromSerial() {
			base.InitFromSerial();

			// 기본 데이터 설정.
			this.mRuleCode = this.GetValueRef<string>("RuleCode");
			// Keys must match those written in SetToSerial; the extra data comes back as a plain
			// object for the caller to cast.
			this.mAdditionalData = this.GetValue("AdditionalData");
		} // InitFromSerial()

		/// <summary>
		/// 핸들러 이름 가져오기.
		/// </summary>
		public override string GetHandlerName() {
			return this.CreateHandlerName("HandleRule_{0}");
		} // GetHandlerName()

	} // EventRuleInfo
}
