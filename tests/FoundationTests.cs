/*
 * Tests, one fact at a time, helpers that other code depends on: the generic serializer's
 * compressed and XML paths, product key decoding, option storage in the registry services, version
 * comparison, the XML round trip of a transaction handler, and the binary serialization of rule
 * units. Each test builds its own input, writes it and reads it back, or makes a single check,
 * then asserts on what comes back.
 */
using System;
using EVVAVEL.RuleLogic.Creator;
using Lorbenix.GenericLib;
using ProductRegister;
using SOWS;
using SurveyToGo.GeneralUtils;
using SurveyToGo.RegistryServices;
using Xunit;

namespace SurveyToGo.Tests
{
	public class FoundationTests
	{
		/// <summary>
		/// A plain class with two public fields, enough for the serializer to write and read back a
		/// string and a number.
		/// </summary>
		public class Item
		{
			public string Name;
			public int Count;
		}

		[Fact]
		public void GenSerializerRoundTripsThroughCompressedBytes()
		{
			byte[] data;
			// The byte array is only used when the call returns true, and the test then reads it
			// straight back into a new Item.
			Assert.True(GenSerializer.SerializeObjectToCompressedBytes(new Item { Name = "Q1", Count = 3 }, out data));
			Item back;
			Assert.True(GenSerializer.DeSerializeObjectFromCompressedBytes(data, out back));
			Assert.Equal("Q1", back.Name);
			Assert.Equal(3, back.Count);
		}

		[Fact]
		public void GenSerializerRefusesMalformedXml()
		{
			Item back;
			// The string ends inside an unclosed element, so reading must report false through the
			// return value.
			Assert.False(GenSerializer.DeSerializeObjectFromString("<Item><Name>", out back));
		}

		[Fact]
		public void MadeUpProductKeyIsRefused()
		{
			// A made-up key in the shape of five groups of five characters; -1 is the version
			// expected for a key that does not decode.
			Assert.Equal(-1, KeyCreator.GetVersionFromKey(new PresentKey("QWERT-YUIOP-ASDFG-HJKLZ-XCVBN")));
		}

		[Fact]
		public void RegistryKeepsAndReadsAnOption()
		{
			// The option is written and then read under the same name; a name that was never
			// written must give back the default passed in.
			RegServices.SetOptionsValue("TestOption", "kept");
			Assert.Equal("kept", RegServices.GetOptionsValue("TestOption", "default"));
			Assert.Equal("default", RegServices.GetOptionsValue("NeverSet", "default"));
		}

		[Fact]
		public void VersionCompareRatesTheHighestChangedLevel()
		{
			// 1.12.0 against 1.11.5 gives Minor because the second part differs, even though the
			// third part differs too. In the next case only the fourth part differs, which gives
			// Revision. A change in the third part counts as neither minor nor major, and a part
			// that is not a number gives None.
			Assert.Equal(VersionCompare.eVersionCheck.Minor, VersionCompare.CheckVersions("1.12.0", "1.11.5"));
			Assert.Equal(VersionCompare.eVersionCheck.Revision, VersionCompare.CheckVersions("1.11.0.8", "1.11.0.7"));
			Assert.False(VersionCompare.HasMinorOrMajorChange("1.11.1", "1.11.0"));
			Assert.Equal(VersionCompare.eVersionCheck.None, VersionCompare.CheckVersions("x.1", "1.1"));
		}

		[Fact]
		public void TransactionRoundTripsThroughXml()
		{
			var handler = new TransactionHandler();
			handler.Transaction = new Transaction();
			handler.Transaction.Name = "Nightly";
			handler.Transaction.MinutesBetweenProcess = 15;
			string xml, error;
			Assert.True(TransactionHandler.SerializeTransaction(handler, out xml, out error));
			TransactionHandler back;
			// The serialized XML may begin with a byte order mark, so it is trimmed before reading
			// back; if the read fails, the error text is shown.
			Assert.True(TransactionHandler.DeSerializeTransaction(xml.TrimStart('\uFEFF'), out back, out error), error);
			Assert.Equal("Nightly", back.Transaction.Name);
			Assert.Equal(15, back.Transaction.MinutesBetweenProcess);
		}
	
		[Fact]
		public void RuleUnitRoundTripsThroughBase64()
		{
			Guid id = Guid.NewGuid();
			var unit = new EventRuleUnit(id, "if (x > 1) Alert(\"big\");");
			// Serializes the unit to Base64 and rebuilds it with CreateUnit; the rule ID and the
			// code must come back unchanged.
			EventRuleUnit back = EventRuleUnit.CreateUnit(unit.SerializeToBase64(true));
			Assert.Equal(id, back.RuleID);
			Assert.Equal(unit.RuleCode, back.RuleCode);
		}

		[Fact]
		public void RuleUnitReadsBackTheConsolesRuleDataButNoOtherClass()
		{
			// The console keeps its default rule's settings in the unit's extra data.
			var rule = new EVVAVEL.OperatorConsole.Rules.DefaultRuleInfo();
			rule.DefaultPart.Name = "Late visit";
			rule.Parts = new[] { new EVVAVEL.OperatorConsole.Rules.DefaultRulePart() };
			var unit = new EventRuleUnit(Guid.NewGuid(), "return;");
			unit.AdditionalData = rule;
			// When read back through the Base64 path, the extra data comes back as the console's
			// own class, with its fields set.
			var back = (EVVAVEL.OperatorConsole.Rules.DefaultRuleInfo)EventRuleUnit.CreateUnit(unit.SerializeToBase64(true)).AdditionalData;
			Assert.Equal("Late visit", back.DefaultPart.Name);
			Assert.Single(back.Parts);
			// The same check through BaseBinSerial's generic reader, this time on the plain
			// serialized form.
			back = (EVVAVEL.OperatorConsole.Rules.DefaultRuleInfo)BaseBinSerial.Deserialize<EventRuleUnit>(false, unit.Serialize(false), null).AdditionalData;
			Assert.Equal("Late visit", back.DefaultPart.Name);

			// Extra data of a framework class is not created on reading.
			unit.AdditionalData = new System.Collections.Specialized.StringCollection { "Late visit" };
			// With a framework collection as extra data, the Base64 reader gives null instead of a
			// unit; the generic reader does the same for an ArrayList.
			Assert.Null(EventRuleUnit.CreateUnit(unit.SerializeToBase64(true)));
			unit.AdditionalData = new System.Collections.ArrayList { "Late visit" };
			Assert.Null(BaseBinSerial.Deserialize<EventRuleUnit>(false, unit.Serialize(false), null));
		}
	}
}
