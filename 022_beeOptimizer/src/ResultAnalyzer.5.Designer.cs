namespace beeOptimizer
{
    using global::DevComponents.DotNetBar;
    using System;
    using System.Runtime.CompilerServices;

    public partial class ResultAnalyzer : RibbonForm
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem1(ButtonItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႠႠ);
            IPersonalizedMenuItem personalizedMenuItem = m.ႤႥ;
            ButtonItem buttonItem = personalizedMenuItem as ButtonItem;
            if (!(buttonItem is null))
            {
                ((BaseItem)buttonItem).Click -= value;
            }
            m.ႤႥ = (AccessibilityObjectConfigureValue);
            personalizedMenuItem = m.ႤႥ;
            if (personalizedMenuItem is ButtonItem)
            {
                ((BaseItem)(personalizedMenuItem as ButtonItem)).Click += value;
            }
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem2()
        {
            return m.ႤႭ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem2(ButtonItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႠႼ);
            PopupItem popupItem = m.ႤႭ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click -= value;
            }
            m.ႤႭ = (AccessibilityObjectConfigureValue);
            popupItem = m.ႤႭ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(ButtonItem)popupItem).Click += value;
            }
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem3()
        {
            return m.ႤႼ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem3(ButtonItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႥ);
            PopupItem popupItem = m.ႤႼ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click -= value;
            }
            m.ႤႼ = (AccessibilityObjectConfigureValue);
            popupItem = m.ႤႼ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click += value;
            }
        }

        [SpecialName]
        internal virtual RibbonBar GetRibbonBar1()
        {
            return m.ႠႷ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetRibbonBar1(RibbonBar value)
        {
            m.ႠႷ = value;
        }

        [SpecialName]
        internal virtual LabelItem GetLabelItem1()
        {
            return m.ႠႰ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetLabelItem1(LabelItem AccessibilityObjectConfigureValue)
        {
            m.ႠႰ = (AccessibilityObjectConfigureValue);
        }

        [SpecialName]
        internal virtual ComboBoxItem GetComboBoxItem1()
        {
            return m.ႠႤ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetComboBoxItem1(ComboBoxItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႰ);
            ImageItem imageItem = m.ႠႤ;
            if (!(imageItem is null))
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged -= value;
            }
            m.ႠႤ = (AccessibilityObjectConfigureValue);
            imageItem = m.ႠႤ;
            if (!(imageItem is null))
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged += value;
            }
        }

        [SpecialName]
        internal virtual LabelItem GetLabelItem2()
        {
            return ႨႭ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetLabelItem2(LabelItem value)
        {
            ႨႭ = value;
        }

        [SpecialName]
        internal virtual ComboBoxItem GetComboBoxItem2()
        {
            return ႨႳ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetComboBoxItem2(ComboBoxItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႤ);
            ImageItem imageItem = ႨႳ;
            if (imageItem is ComboBoxItem)
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged -= value;
            }
            ႨႳ = (AccessibilityObjectConfigureValue);
            imageItem = ႨႳ;
            if (imageItem is ComboBoxItem)
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged += value;
            }
        }

        [SpecialName]
        internal virtual LabelItem GetLabelItem3()
        {
            return ႨႥ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetLabelItem3(LabelItem value)
        {
            ႨႥ = value;
        }

        [SpecialName]
        internal virtual ComboBoxItem GetComboBoxItem3()
        {
            return ႨႷ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetComboBoxItem3(ComboBoxItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႷ);
            ImageItem imageItem = ႨႷ;
            if (imageItem is ComboBoxItem)
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged -= value;
            }
            ႨႷ = (AccessibilityObjectConfigureValue);
            imageItem = ႨႷ;
            if (imageItem is ComboBoxItem)
            {
                ((ComboBoxItem)imageItem).SelectedIndexChanged += value;
            }
        }

        [SpecialName]
        internal virtual CheckBoxItem GetCheckBoxItem1()
        {
            return ႨႨ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetCheckBoxItem1(CheckBoxItem AccessibilityObjectConfigureValue)
        {
            CheckBoxChangeEventHandler value = new CheckBoxChangeEventHandler(ႣႼႣ);
            EventHandler value2 = new EventHandler(ႷႭႷ);
            CheckBoxItem checkBoxItem = ႨႨ;
            if (!(checkBoxItem is null))
            {
                checkBoxItem.CheckedChanged -= value;
                ((BaseItem)checkBoxItem).Click -= value2;
            }
            ႨႨ = (AccessibilityObjectConfigureValue);
            checkBoxItem = ႨႨ;
            if (checkBoxItem is CheckBoxItem)
            {
                checkBoxItem.CheckedChanged += value;
                ((BaseItem)checkBoxItem).Click += value2;
            }
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem4()
        {
            return m.ႠႠ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem4(ButtonItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႭ);
            IPersonalizedMenuItem personalizedMenuItem = m.ႠႠ;
            ButtonItem buttonItem = personalizedMenuItem as ButtonItem;
            if (!(buttonItem is null))
            {
                ((BaseItem)buttonItem).Click -= value;
            }
            m.ႠႠ = (AccessibilityObjectConfigureValue);
            personalizedMenuItem = m.ႠႠ;
            if (personalizedMenuItem is ButtonItem)
            {
                ((BaseItem)(personalizedMenuItem as ButtonItem)).Click += value;
            }
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem5()
        {
            return ႨႼ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem5(ButtonItem AccessibilityObjectConfigureValue)
        {
            EventHandler value = new EventHandler(ႣႼႨ);
            PopupItem popupItem = ႨႼ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click -= value;
            }
            ႨႼ = (AccessibilityObjectConfigureValue);
            popupItem = ႨႼ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click += value;
            }
        }

        [SpecialName]
        internal virtual RibbonBar GetRibbonBar2()
        {
            return ႠႤ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetRibbonBar2(RibbonBar AccessibilityObjectConfigureValue)
        {
            ႠႤ = AccessibilityObjectConfigureValue;
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem6()
        {
            return m.ႠႨ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem6(ButtonItem value)
        {
            EventHandler value2 = new EventHandler(ႣႼႳ);
            PopupItem popupItem = m.ႠႨ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click -= value2;
            }
            m.ႠႨ = value as ButtonItem;
            popupItem = m.ႠႨ;
            if (popupItem is ButtonItem)
            {
                ((BaseItem)(popupItem as ButtonItem)).Click += value2;
            }
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem7()
        {
            return ႠႣ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetButtonItem7(ButtonItem value)
        {
            EventHandler value2 = new EventHandler(ႣႼႠ);
            IPersonalizedMenuItem personalizedMenuItem = ႠႣ;
            ButtonItem buttonItem = personalizedMenuItem as ButtonItem;
            if (!(buttonItem is null))
            {
                ((BaseItem)buttonItem).Click -= value2;
            }
            ႠႣ = (value);
            personalizedMenuItem = ႠႣ;
            if (personalizedMenuItem is ButtonItem)
            {
                ((BaseItem)(personalizedMenuItem as ButtonItem)).Click += value2;
            }
        }

        [SpecialName]
        internal virtual LabelItem GetLabelItem4()
        {
            return ႠႭ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetLabelItem4(LabelItem AccessibilityObjectConfigureValue)
        {
            ႠႭ = AccessibilityObjectConfigureValue;
        }

        [SpecialName]
        internal virtual LabelItem GetLabelItem5()
        {
            return ႠႳ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetLabelItem5(LabelItem value)
        {
            ႠႳ = value;
        }

        [SpecialName]
        internal virtual ButtonItem GetButtonItem8()
        {
            return ႠႥ;
        }
    }

}
