namespace beeAnalyzer
{
    public partial class BackTestReport_Summary : BackTestReportBase_Signal
    {
        internal virtual MyNRichTextLabel ႰႼႰ()
        {
            return ႤႰ;
        }

        internal virtual void ႰႼႣ(MyNRichTextLabel FLabel)
        {
            ႤႰ = FLabel;
        }

        internal virtual MyNRichTextLabel ႰႼႳ()
        {
            return ႤႠ;
        }

        internal virtual void ႰႼႨ(MyNRichTextLabel FLabel)
        {
            ႤႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႰႼႥ()
        {
            return ႤႭ;
        }

        internal virtual void ႰႼႷ(MyNRichTextLabel FLabel)
        {
            ႤႭ = FLabel;
        }

        internal virtual MyNRichTextLabel ႰႼႤ()
        {
            return ႤႼ;
        }

        internal virtual void ႰႼႭ(MyNRichTextLabel FLabel)
        {
            ႤႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႰႼႼ()
        {
            return ႨႳ.ႭႼ;
        }

        internal virtual void ႣႠႠ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႭႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႠႰ()
        {
            return ႣႥ;
        }

        internal virtual void ႣႠႣ(MyNRichTextLabel FLabel)
        {
            ႣႥ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႠႳ()
        {
            return ႣႨ;
        }

        internal virtual void ႣႠႨ(MyNRichTextLabel FLabel)
        {
            ႣႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႠႥ()
        {
            return ႣႷ;
        }

        internal virtual void ႣႠႷ(MyNRichTextLabel FLabel)
        {
            ႣႷ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႠႤ()
        {
            return ႨႳ.ႠႳ;
        }

        internal virtual void ႣႠႭ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႳ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႠႼ()
        {
            return ႣႣ;
        }

        internal virtual void ႣႰႠ(MyNRichTextLabel FLabel)
        {
            ႣႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႰႰ()
        {
            return ႨႳ.ႠႭ;
        }

        internal virtual void ႣႰႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႭ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႰႳ()
        {
            return ႨႳ.ႠႠ;
        }

        internal virtual void ႣႰႨ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႰႥ()
        {
            return ႣႭ;
        }

        internal virtual void ႣႰႷ(MyNRichTextLabel FLabel)
        {
            ႣႭ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႰႤ()
        {
            return ႣႼ;
        }

        internal virtual void ႣႰႭ(MyNRichTextLabel FLabel)
        {
            ႣႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႰႼ()
        {
            return ႨႳ.ႠႤ;
        }

        internal virtual void ႣႣႠ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႤ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႣႰ()
        {
            return ႨႳ.ႠႰ;
        }

        internal virtual void ႣႣႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႰ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႣႳ()
        {
            return ႰႨ;
        }

        internal virtual void ႣႣႨ(MyNRichTextLabel FLabel)
        {
            ႰႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႣႥ()
        {
            return ႰႷ;
        }

        internal virtual void ႣႣႷ(MyNRichTextLabel FLabel)
        {
            ႰႷ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႣႤ()
        {
            return ႰႤ;
        }

        internal virtual void ႣႣႭ(MyNRichTextLabel FLabel)
        {
            ႰႤ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႣႼ()
        {
            return ႨႳ.ႠႣ;
        }

        internal virtual void ႣႳႠ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႳႰ()
        {
            return ႰႰ;
        }

        internal virtual void ႣႳႣ(MyNRichTextLabel FLabel)
        {
            ႰႰ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႳႳ()
        {
            return ႨႳ.ႠႨ;
        }

        internal virtual void ႣႳႨ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႳႥ()
        {
            return ႨႳ.ႠႷ;
        }

        internal virtual void ႣႳႷ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႷ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႳႤ()
        {
            return ႨႳ.ႠႥ;
        }

        internal virtual void ႣႳႭ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႥ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႳႼ()
        {
            return ႠႳ;
        }

        internal virtual void ႣႨႠ(MyNRichTextLabel FLabel)
        {
            ႠႳ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႨႰ()
        {
            return ႨႳ.ႠႼ;
        }

        internal virtual void ႣႨႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႠႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႨႳ()
        {
            return ႠႨ;
        }

        internal virtual void ႣႨႨ(MyNRichTextLabel FLabel)
        {
            ႠႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႨႥ()
        {
            return ႠႷ;
        }

        internal virtual void ႣႨႷ(MyNRichTextLabel FLabel)
        {
            ႠႷ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႨႤ()
        {
            return ႨႳ.ႤႳ;
        }

        internal virtual void ႣႨႭ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႳ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႨႼ()
        {
            return ႠႣ;
        }

        internal virtual void ႣႥႠ(MyNRichTextLabel FLabel)
        {
            ႠႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႥႰ()
        {
            return ႨႳ.ႤႭ;
        }

        internal virtual void ႣႥႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႭ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႥႳ()
        {
            return ႠႠ;
        }

        internal virtual void ႣႥႨ(MyNRichTextLabel FLabel)
        {
            ႠႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႥႥ()
        {
            return ႨႳ.ႤႠ;
        }

        internal virtual void ႣႥႷ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႥႤ()
        {
            return ႠႼ;
        }

        internal virtual void ႣႥႭ(MyNRichTextLabel FLabel)
        {
            ႠႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႥႼ()
        {
            return ႨႳ.ႤႤ;
        }

        internal virtual void ႣႷႠ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႤ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႷႰ()
        {
            return ႨႳ.ႤႰ;
        }

        internal virtual void ႣႷႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႰ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႷႳ()
        {
            return ႭႨ;
        }

        internal virtual void ႣႷႨ(MyNRichTextLabel FLabel)
        {
            ႭႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႷႥ()
        {
            return ႭႷ;
        }

        internal virtual void ႣႷႷ(MyNRichTextLabel FLabel)
        {
            ႭႷ = FLabel;
        }

        internal virtual beeUI.beeTableLayoutPanel ႣႷႤ()
        {
            return ႭႤ;
        }

        internal virtual void ႣႷႭ(beeUI.beeTableLayoutPanel FPanel)
        {
            ႭႤ = FPanel;
        }

        internal virtual MyNRichTextLabel ႣႷႼ()
        {
            return ႭႣ;
        }

        internal virtual void ႣႤႠ(MyNRichTextLabel FLabel)
        {
            ႭႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႤႰ()
        {
            return ႨႳ.ႤႣ;
        }

        internal virtual void ႣႤႣ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႤႳ()
        {
            return ႭႠ;
        }

        internal virtual void ႣႤႨ(MyNRichTextLabel FLabel)
        {
            ႭႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႤႥ()
        {
            return ႭႭ;
        }

        internal virtual void ႣႤႷ(MyNRichTextLabel FLabel)
        {
            ႭႭ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႤႤ()
        {
            return ႭႼ;
        }

        internal virtual void ႣႤႭ(MyNRichTextLabel FLabel)
        {
            ႭႼ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႤႼ()
        {
            return ႨႳ.ႤႨ;
        }

        internal virtual void ႣႭႠ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႨ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႭႰ()
        {
            return ႼႥ;
        }

        internal virtual void ႣႭႣ(MyNRichTextLabel FLabel)
        {
            ႼႥ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႭႳ()
        {
            return ႨႳ.ႤႷ;
        }

        internal virtual void ႣႭႨ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႷ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႭႥ()
        {
            return ႨႳ.ႤႥ;
        }

        internal virtual void ႣႭႷ(MyNRichTextLabel FLabel)
        {
            ႨႳ.ႤႥ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႭႤ()
        {
            return ႼႤ;
        }

        internal virtual void ႣႭႭ(MyNRichTextLabel FLabel)
        {
            ႼႤ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႭႼ()
        {
            return ႼႣ;
        }

        internal virtual void ႣႼႠ(MyNRichTextLabel FLabel)
        {
            ႼႣ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႼႰ()
        {
            return ႼႰ;
        }

        internal virtual void ႣႼႣ(MyNRichTextLabel FLabel)
        {
            ႼႰ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႼႳ()
        {
            return ႼႠ;
        }

        internal virtual void ႣႼႨ(MyNRichTextLabel FLabel)
        {
            ႼႠ = FLabel;
        }

        internal virtual MyNRichTextLabel ႣႼႥ()
        {
            return ႼႭ;
        }
    }
}
