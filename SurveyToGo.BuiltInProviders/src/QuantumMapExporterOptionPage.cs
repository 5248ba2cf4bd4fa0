/*
 * Wizard page for the three Quantum map export flags, kept in a property bag shared with the other
 * wizard pages. Before the page shows, WritePage checks each box from the bag, and a missing key
 * reads as unchecked. On Next, ReadProps stores all three box states under the option names, so
 * every flag is in the bag once the user has passed this page.
 */
using System;
using System.Collections.Specialized;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Providers;

namespace SurveyToGo.BuiltInProviders
{
    public partial class QuantumMapExporterOptionPage : WizPage
    {
        /// <summary>
        /// Shared wizard property bag; the page shows the map options from it and writes them back
        /// on Next.
        /// </summary>
        private HybridDictionary mProps;

        public QuantumMapExporterOptionPage(HybridDictionary inProps)
        {
            InitializeComponent();
            // Only the reference is kept, so what ReadProps writes is seen by anyone else holding
            // the same dictionary.
            mProps = inProps;
        }

        private bool GetOption(eExportOptions inOption)
        {
            // The key check comes first so a missing option reads as false. A value stored under
            // the key must unbox to bool, or the cast throws.
            return mProps.Contains(inOption.ToString()) && (bool)mProps[inOption.ToString()];
        }

        private void ReadProps()
        {
            mProps[eExportOptions.QuantumExportMultiChoiceAsSeperate.ToString()] = chkCodeSeparately.Checked;
            mProps[eExportOptions.singleOtherSpecify.ToString()] = chkSingleOtherSpecify.Checked;
            mProps[eExportOptions.valForMissing.ToString()] = chkValForMissing.Checked;
        }

        private void WritePage()
        {
            chkCodeSeparately.Checked = GetOption(eExportOptions.QuantumExportMultiChoiceAsSeperate);
            chkSingleOtherSpecify.Checked = GetOption(eExportOptions.singleOtherSpecify);
            chkValForMissing.Checked = GetOption(eExportOptions.valForMissing);
        }

        public override void OnBeforeShow(NavDirection Direction)
        {
            WritePage();
            base.OnBeforeShow(Direction);
        }

        public override void OnNext()
        {
            ReadProps();
            base.OnNext();
        }
    }
}
