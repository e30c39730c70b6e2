/*
 * Exposes the report's summary labels, a month-report BindingSource and a tab control through
 * paired get_ and Set_ accessor methods that read or replace backing fields. Each getter returns
 * the current reference with no lock. Each setter is marked MethodImplOptions.Synchronized, so the
 * runtime holds this instance's monitor while the assignment runs. Most labels live in fields of
 * this class, but fourteen are fields of the object held in ႨႳ, so those accessors first go
 * through ႨႳ. No accessor validates, converts or raises an event, so callers see exactly the
 * reference last stored.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeAnalyzer {
	public partial class BackTestReport_Summary : BackTestReportBase_Signal {
		/// <summary>
		/// On an instance method, Synchronized makes the runtime lock on this object for the whole
		/// call. As a result, setters on one report instance run one at a time, and they also wait
		/// on any other code that locks on the same instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue01(MyNRichTextLabel value) {
			// Stores the argument as given, null included. The label previously held is not
			// removed, disposed or otherwise touched by this assignment; only the field's
			// reference changes.
			ႼႭ = value;
		}

		/// <summary>
		/// Reads without taking the lock. Reading an object reference is atomic in .NET, so a
		/// caller racing with Set_lbGrossLose gets either the old label or the new one, never a
		/// mix, though it may still get the old one.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbGrossLose() {
			return ႼႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbGrossLose(MyNRichTextLabel value) {
			ႼႼ = value;
		}

		/// <summary>
		/// The label is a field of the object held by ႨႳ, not of this class, so the read
		/// dereferences ႨႳ first. If ႨႳ is a reference that is still null, both this getter and its
		/// setter throw NullReferenceException.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbTotalClosedTrades() {
			return ႨႳ.ႤႼ;
		}

		/// <summary>
		/// The lock taken here is on this instance, not on ႨႳ. Code that assigns ႨႳ.ႤႼ directly is
		/// therefore not serialized with this setter.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbTotalClosedTrades(MyNRichTextLabel value) {
			ႨႳ.ႤႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbGrossWin() {
			return ႨႳ.ႰႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbGrossWin(MyNRichTextLabel value) {
			ႨႳ.ႰႳ = value;
		}

		internal virtual MyNRichTextLabel get_lbExpectedPayoff() {
			return ႥႳႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbExpectedPayoff(MyNRichTextLabel value) {
			ႥႳႨ = value;
		}

		internal virtual MyNRichTextLabel get_lbLongExpectedPayoff() {
			return ႥႳႷ;
		}

		/// <summary>
		/// Every accessor here is virtual. The Synchronized flag belongs to this method body only,
		/// so an override must repeat [MethodImpl(MethodImplOptions.Synchronized)] to keep the
		/// lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbLongExpectedPayoff(MyNRichTextLabel value) {
			ႥႳႷ = value;
		}

		internal virtual MyNRichTextLabel get_lbShortExpectedPayoff() {
			return ႥႳႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbShortExpectedPayoff(MyNRichTextLabel value) {
			ႥႳႤ = value;
		}

		internal virtual MyNRichTextLabel get_lbProfitsInQ4() {
			return ႥႳႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbProfitsInQ4(MyNRichTextLabel value) {
			ႥႳႣ = value;
		}

		/// <summary>
		/// The number in a numbered accessor's name does not follow where the label is stored.
		/// Value09 and Value10 map to ႨႳ.ႰႭ and ႨႳ.ႰႠ, while Value11 maps to ႥႳႭ in this class, so
		/// read the body before moving a label between holders.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbSummaryValue09() {
			return ႨႳ.ႰႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue09(MyNRichTextLabel value) {
			ႨႳ.ႰႭ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue10() {
			return ႨႳ.ႰႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue10(MyNRichTextLabel value) {
			ႨႳ.ႰႠ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue11() {
			return ႥႳႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue11(MyNRichTextLabel value) {
			ႥႳႭ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue12() {
			return ႥႳႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue12(MyNRichTextLabel value) {
			ႥႳႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue13() {
			return ႥႥႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue13(MyNRichTextLabel value) {
			ႥႥႳ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue14() {
			return ႥႥႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue14(MyNRichTextLabel value) {
			ႥႥႥ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue15() {
			return ႥႥႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue15(MyNRichTextLabel value) {
			ႥႥႨ = value;
		}

		/// <summary>
		/// lbEquityAccuracy (ႥႥႷ) and lbEquityAccuracyOnComplete (ႥႷႤ) are separate fields, so
		/// replacing one leaves the other label in place.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbEquityAccuracy() {
			return ႥႥႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbEquityAccuracy(MyNRichTextLabel value) {
			ႥႥႷ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue17() {
			return ႨႳ.ႰႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue17(MyNRichTextLabel value) {
			ႨႳ.ႰႤ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue18() {
			return ႥႥႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue18(MyNRichTextLabel value) {
			ႥႥႣ = value;
		}

		internal virtual MyNRichTextLabel get_lbProfitYears() {
			return ႥႥႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbProfitYears(MyNRichTextLabel value) {
			ႥႥႰ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue20() {
			return ႥႥႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue20(MyNRichTextLabel value) {
			ႥႥႠ = value;
		}

		/// <summary>
		/// Value21 goes through ႨႳ while Value20 and Value22 on either side use fields of this
		/// class. Neighbouring names do not imply neighbouring storage.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbSummaryValue21() {
			return ႨႳ.ႰႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue21(MyNRichTextLabel value) {
			ႨႳ.ႰႰ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue22() {
			return ႥႥႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue22(MyNRichTextLabel value) {
			ႥႥႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue23() {
			return ႥႨႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue23(MyNRichTextLabel value) {
			ႥႨႳ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue24() {
			return ႥႨႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue24(MyNRichTextLabel value) {
			ႥႨႥ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue25() {
			return ႨႳ.ႰႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue25(MyNRichTextLabel value) {
			ႨႳ.ႰႣ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue26() {
			return ႨႳ.ႰႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue26(MyNRichTextLabel value) {
			ႨႳ.ႰႨ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue27() {
			return ႨႳ.ႰႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue27(MyNRichTextLabel value) {
			ႨႳ.ႰႷ = value;
		}

		internal virtual MyNRichTextLabel get_lbPositiveQuaters() {
			return ႥႨႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbPositiveQuaters(MyNRichTextLabel value) {
			ႥႨႣ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue29() {
			return ႥႨႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue29(MyNRichTextLabel value) {
			ႥႨႰ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue30() {
			return ႥႨႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue30(MyNRichTextLabel value) {
			ႥႨႠ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue31() {
			return ႥႨႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue31(MyNRichTextLabel value) {
			ႥႨႭ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue32() {
			return ႥႨႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue32(MyNRichTextLabel value) {
			ႥႨႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue33() {
			return ႥႷႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue33(MyNRichTextLabel value) {
			ႥႷႳ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue34() {
			return ႨႳ.ႰႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue34(MyNRichTextLabel value) {
			ႨႳ.ႰႥ = value;
		}

		/// <summary>
		/// The same pattern applies to the month report's BindingSource. The setter only swaps the
		/// reference held in ႥႷႨ, so anything already bound to the old source keeps using it unless
		/// it is rebound.
		/// </summary>
		internal virtual BindingSource get_ReportForMonthBindingSource() {
			return ႥႷႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_ReportForMonthBindingSource(BindingSource value) {
			ႥႷႨ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue36() {
			return ႥႷႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue36(MyNRichTextLabel value) {
			ႥႷႷ = value;
		}

		internal virtual MyNRichTextLabel get_lbEquityAccuracyOnComplete() {
			return ႥႷႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbEquityAccuracyOnComplete(MyNRichTextLabel value) {
			ႥႷႤ = value;
		}

		/// <summary>
		/// The two gross-loss labels are split. The short-side label is ႥႷႣ on this class, while
		/// the long-side label is ႨႳ.ႰႼ. A change to how one side is stored does not carry over to
		/// the other.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbShortGrossLose() {
			return ႥႷႣ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbShortGrossLose(MyNRichTextLabel value) {
			ႥႷႣ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue39() {
			return ႥႷႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue39(MyNRichTextLabel value) {
			ႥႷႰ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue40() {
			return ႥႷႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue40(MyNRichTextLabel value) {
			ႥႷႠ = value;
		}

		internal virtual MyNRichTextLabel get_lbShortWinRate() {
			return ႥႷႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbShortWinRate(MyNRichTextLabel value) {
			ႥႷႭ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue42() {
			return ႥႷႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue42(MyNRichTextLabel value) {
			ႥႷႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue43() {
			return ႥႤႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue43(MyNRichTextLabel value) {
			ႥႤႳ = value;
		}

		/// <summary>
		/// Reached through ႨႳ, so this depends on ႨႳ being set, unlike lbShortGrossLose above.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbLongGrossLose() {
			return ႨႳ.ႰႼ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbLongGrossLose(MyNRichTextLabel value) {
			ႨႳ.ႰႼ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue45() {
			return ႥႤႨ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue45(MyNRichTextLabel value) {
			ႥႤႨ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue46() {
			return ႥႤႷ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue46(MyNRichTextLabel value) {
			ႥႤႷ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue47() {
			return ႥႤႤ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue47(MyNRichTextLabel value) {
			ႥႤႤ = value;
		}

		/// <summary>
		/// Both recovery-factor labels sit on ႨႳ, as ႣႳ here and ႣႭ in the short-side pair below.
		/// Replacing ႨႳ itself changes which labels these getters return, without any setter being
		/// called.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbLongRecoveryFactor() {
			return ႨႳ.ႣႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbLongRecoveryFactor(MyNRichTextLabel value) {
			ႨႳ.ႣႳ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue49() {
			return ႥႤႰ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue49(MyNRichTextLabel value) {
			ႥႤႰ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue50() {
			return ႥႤႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue50(MyNRichTextLabel value) {
			ႥႤႠ = value;
		}

		internal virtual MyNRichTextLabel get_lbShortRecoveryFactor() {
			return ႨႳ.ႣႭ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbShortRecoveryFactor(MyNRichTextLabel value) {
			ႨႳ.ႣႭ = value;
		}

		/// <summary>
		/// This is the last ႨႳ-backed pair in the list. Value53 and Value54 below use ႥႣႳ and ႥႣႥ
		/// on this class again.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbSummaryValue52() {
			return ႨႳ.ႣႠ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue52(MyNRichTextLabel value) {
			ႨႳ.ႣႠ = value;
		}

		internal virtual MyNRichTextLabel get_lbSummaryValue53() {
			return ႥႣႳ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue53(MyNRichTextLabel value) {
			ႥႣႳ = value;
		}

		/// <summary>
		/// This is the last label pair: the setter locks this instance, and the getter does not.
		/// </summary>
		internal virtual MyNRichTextLabel get_lbSummaryValue54() {
			return ႥႣႥ;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		internal virtual void Set_lbSummaryValue54(MyNRichTextLabel value) {
			ႥႣႥ = value;
		}

		/// <summary>
		/// Returns the DotNetBar SuperTabControl held in ႥႣႨ. Like the other getters it reads
		/// without the lock, so the caller gets whatever reference is current at that moment.
		/// </summary>
		internal virtual SuperTabControl get_SummaryTabControl() {
			return ႥႣႨ;
		}
	}
}
