/*
 * Builds the options page as a WPF panel hosted through ElementHost, with radio-button groups for
 * the three text modes and check boxes for the two targets. Init copies the current Settings into
 * the controls at construction and again on close, so edits that were never applied are thrown
 * away. OnApply reads the controls back and assigns the Settings property, which saves them and
 * raises SettingsChange. Each radio button draws its own label with the mode it offers, combined
 * with the choices checked in the other groups, as a live preview.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.Shell;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Interop;

namespace MideDex.TextSharp
{
	[Guid(GuidList.guidPageGeneralString)]
	internal class OptionsPageGeneral : DialogPage
	{
		/// <summary>
		/// Returned by Window, so the dialog embeds this WPF content in place of DialogPage's
		/// default property grid.
		/// </summary>
		ElementHost elementHost;
		RadioButton auto;
		RadioButton aliased;
		RadioButton grayscale;
		RadioButton clearType;
		RadioButton display;
		RadioButton ideal;
		RadioButton autoHinting;
		RadioButton animatedHinting;
		RadioButton fixedHinting;
		CheckBox targetMainWindow;
		CheckBox targetTextViews;

		/// <summary>
		/// Init has to run last, because it needs every control created. It also reads
		/// Application.Current, so this page relies on Application.Initialize having already run.
		/// </summary>
		public OptionsPageGeneral()
		{
			elementHost = new ElementHost();

			StackPanel stackPanel = new StackPanel();

			auto = CreateRadioButton("Auto");
			aliased = CreateRadioButton("Aliased");
			grayscale = CreateRadioButton("Grayscale");
			clearType = CreateRadioButton("ClearType");
			// Radio buttons without a GroupName are exclusive within their parent panel, so each
			// group needs its own StackPanel. If two groups shared a panel, only one button across
			// both could be checked.
			StackPanel stackPanelTextRenderingMode = new StackPanel();
			stackPanelTextRenderingMode.Margin = new Thickness(1, 3, 0, 2);
			stackPanelTextRenderingMode.Children.Add(auto);
			stackPanelTextRenderingMode.Children.Add(aliased);
			stackPanelTextRenderingMode.Children.Add(grayscale);
			stackPanelTextRenderingMode.Children.Add(clearType);
			GroupBox groupBoxTextRenderingMode = new GroupBox();
			groupBoxTextRenderingMode.Header = "Text rendering mode";
			groupBoxTextRenderingMode.Content = stackPanelTextRenderingMode;
			stackPanel.Children.Add(groupBoxTextRenderingMode);

			display = CreateRadioButton("Display");
			ideal = CreateRadioButton("Ideal");
			StackPanel stackPanelTextFormattingMode = new StackPanel();
			stackPanelTextFormattingMode.Margin = new Thickness(1, 3, 0, 2);
			stackPanelTextFormattingMode.Children.Add(display);
			stackPanelTextFormattingMode.Children.Add(ideal);
			GroupBox groupBoxTextFormattingMode = new GroupBox();
			groupBoxTextFormattingMode.Header = "Text formatting mode";
			groupBoxTextFormattingMode.Content = stackPanelTextFormattingMode;
			stackPanel.Children.Add(groupBoxTextFormattingMode);

			autoHinting = CreateRadioButton("Auto");
			animatedHinting = CreateRadioButton("Animated");
			fixedHinting = CreateRadioButton("Fixed");
			StackPanel stackPanelTextHintingMode = new StackPanel();
			stackPanelTextHintingMode.Margin = new Thickness(1, 3, 0, 2);
			stackPanelTextHintingMode.Children.Add(autoHinting);
			stackPanelTextHintingMode.Children.Add(animatedHinting);
			stackPanelTextHintingMode.Children.Add(fixedHinting);
			GroupBox groupBoxTextHintingMode = new GroupBox();
			groupBoxTextHintingMode.Header = "Text hinting mode";
			groupBoxTextHintingMode.Content = stackPanelTextHintingMode;
			stackPanel.Children.Add(groupBoxTextHintingMode);

			targetMainWindow = CreateCheckBox("Main window");
			targetTextViews = CreateCheckBox("Text views");
			StackPanel stackPanelTargets = new StackPanel();
			stackPanelTargets.Margin = new Thickness(1, 3, 0, 2);
			stackPanelTargets.Children.Add(targetMainWindow);
			stackPanelTargets.Children.Add(targetTextViews);
			GroupBox groupBoxTargets = new GroupBox();
			groupBoxTargets.Margin = new Thickness(0, 3, 0, 0);
			groupBoxTargets.Header = "Targets";
			groupBoxTargets.Content = stackPanelTargets;
			stackPanel.Children.Add(groupBoxTargets);

			elementHost.Child = stackPanel;

			Init();
		}

		/// <summary>
		/// Hidden from the property browser and from settings serialization. It only hands the
		/// dialog the ElementHost.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override System.Windows.Forms.IWin32Window Window
		{
			get
			{
				return elementHost;
			}
		}

		RadioButton CreateRadioButton(string content)
		{
			RadioButton radioButton = new RadioButton();
			radioButton.Content = content;
			radioButton.Margin = new Thickness(2, 2, 0, 3);
			// Handling Unchecked as well means a refresh also follows the button being cleared.
			// Each refresh recomputes every preview from the current checks, so the last one
			// reflects the final state.
			radioButton.Checked += this.OnRadioButtonChecked;
			radioButton.Unchecked += this.OnRadioButtonChecked;
			return radioButton;
		}
		void OnRadioButtonChecked(object sender, RoutedEventArgs e)
		{
			UpdateRadioButtonsRendering();
		}

		/// <summary>
		/// Check boxes get no handler because they have no preview. Their state is read only in
		/// OnApply.
		/// </summary>
		CheckBox CreateCheckBox(string content)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.Content = content;
			checkBox.Margin = new Thickness(2, 2, 0, 3);
			return checkBox;
		}

		protected override void OnClosed(EventArgs e)
		{
			Init();
		}

		/// <summary>
		/// Mutates the existing Settings object in place, then assigns it back. The setter is what
		/// writes the registry and raises SettingsChange, so without the reassignment the changes
		/// would be neither saved nor applied.
		/// </summary>
		protected override void OnApply(PageApplyEventArgs e)
		{
			Settings settings = TextSharp.Application.Current.SettingsManager.Settings;
			settings.textOptions = GetSelectedTextOptions();

			// IsChecked is a nullable bool, so comparing it with true maps null to false.
			settings.targetMainWindow = targetMainWindow.IsChecked == true;
			settings.targetTextViews = targetTextViews.IsChecked == true;

			TextSharp.Application.Current.SettingsManager.Settings = settings;

			base.OnApply(e);
		}

		/// <summary>
		/// Starts from the TextOptions defaults (Aliased, Display, Fixed) and overwrites each mode
		/// with the checked button of its group. A group with nothing checked keeps its default.
		/// For example, Grayscale and Ideal checked with no hinting button checked gives Grayscale,
		/// Ideal, Fixed.
		/// </summary>
		TextOptions GetSelectedTextOptions()
		{
			TextOptions textOptions = new TextOptions();
			if (auto.IsChecked == true)
			{
				textOptions.textRenderingMode = TextRenderingMode.Auto;
			}
			if (aliased.IsChecked == true)
			{
				textOptions.textRenderingMode = TextRenderingMode.Aliased;
			}
			if (grayscale.IsChecked == true)
			{
				textOptions.textRenderingMode = TextRenderingMode.Grayscale;
			}
			if (clearType.IsChecked == true)
			{
				textOptions.textRenderingMode = TextRenderingMode.ClearType;
			}
			if (display.IsChecked == true)
			{
				textOptions.textFormattingMode = TextFormattingMode.Display;
			}
			if (ideal.IsChecked == true)
			{
				textOptions.textFormattingMode = TextFormattingMode.Ideal;
			}
			if (autoHinting.IsChecked == true)
			{
				textOptions.textHintingMode = TextHintingMode.Auto;
			}
			if (animatedHinting.IsChecked == true)
			{
				textOptions.textHintingMode = TextHintingMode.Animated;
			}
			if (fixedHinting.IsChecked == true)
			{
				textOptions.textHintingMode = TextHintingMode.Fixed;
			}
			return textOptions;
		}

		/// <summary>
		/// Checks the button that matches each stored mode, and WPF grouping clears its siblings.
		/// The final refresh covers the case where no IsChecked value actually changed, such as
		/// closing without edits, in which case no Checked event fired.
		/// </summary>
		void Init()
		{
			TextRenderingMode textRenderingMode = TextSharp.Application.Current.SettingsManager.Settings.textOptions.textRenderingMode;
			switch (textRenderingMode)
			{
				case TextRenderingMode.Auto:
					auto.IsChecked = true;
					break;
				case TextRenderingMode.Aliased:
					aliased.IsChecked = true;
					break;
				case TextRenderingMode.Grayscale:
					grayscale.IsChecked = true;
					break;
				case TextRenderingMode.ClearType:
					clearType.IsChecked = true;
					break;
			}
			TextFormattingMode textFormattingMode = TextSharp.Application.Current.SettingsManager.Settings.textOptions.textFormattingMode;
			switch (textFormattingMode)
			{
				case TextFormattingMode.Display:
					display.IsChecked = true;
					break;
				case TextFormattingMode.Ideal:
					ideal.IsChecked = true;
					break;
			}
			TextHintingMode textHintingMode = TextSharp.Application.Current.SettingsManager.Settings.textOptions.textHintingMode;
			switch (textHintingMode)
			{
				case TextHintingMode.Auto:
					autoHinting.IsChecked = true;
					break;
				case TextHintingMode.Animated:
					animatedHinting.IsChecked = true;
					break;
				case TextHintingMode.Fixed:
					fixedHinting.IsChecked = true;
					break;
			}
			targetMainWindow.IsChecked = TextSharp.Application.Current.SettingsManager.Settings.targetMainWindow;
			targetTextViews.IsChecked = TextSharp.Application.Current.SettingsManager.Settings.targetTextViews;

			UpdateRadioButtonsRendering();
		}

		/// <summary>
		/// Each button previews its own mode combined with what is checked in the other two groups.
		/// With ClearType, Ideal and Fixed checked, the Grayscale button is drawn with Grayscale,
		/// Ideal and Fixed.
		/// </summary>
		void UpdateRadioButtonsRendering()
		{
			TextOptions textOptions = GetSelectedTextOptions();
			UpdateRenderingButton(auto, textOptions, TextRenderingMode.Auto);
			UpdateRenderingButton(aliased, textOptions, TextRenderingMode.Aliased);
			UpdateRenderingButton(grayscale, textOptions, TextRenderingMode.Grayscale);
			UpdateRenderingButton(clearType, textOptions, TextRenderingMode.ClearType);
			UpdateFormattingButton(display, textOptions, TextFormattingMode.Display);
			UpdateFormattingButton(ideal, textOptions, TextFormattingMode.Ideal);
			UpdateHintingButton(autoHinting, textOptions, TextHintingMode.Auto);
			UpdateHintingButton(animatedHinting, textOptions, TextHintingMode.Animated);
			UpdateHintingButton(fixedHinting, textOptions, TextHintingMode.Fixed);
		}
		void UpdateRenderingButton(RadioButton button, TextOptions options, TextRenderingMode mode)
		{
			// Cloning keeps the shared options untouched, so one button's override does not leak
			// into the next call.
			TextOptions textOptions = options.Clone();
			textOptions.textRenderingMode = mode;
			UpdateButton(button, textOptions);
		}
		void UpdateFormattingButton(RadioButton button, TextOptions options, TextFormattingMode mode)
		{
			TextOptions textOptions = options.Clone();
			textOptions.textFormattingMode = mode;
			UpdateButton(button, textOptions);
		}
		void UpdateHintingButton(RadioButton button, TextOptions options, TextHintingMode mode)
		{
			TextOptions textOptions = options.Clone();
			textOptions.textHintingMode = mode;
			UpdateButton(button, textOptions);
		}
		void UpdateButton(RadioButton button, TextOptions options)
		{
			// These are attached properties set on the button itself, so only this button's text,
			// and the content that inherits them, renders this way.
			System.Windows.Media.TextOptions.SetTextFormattingMode(button, options.textFormattingMode);
			System.Windows.Media.TextOptions.SetTextRenderingMode(button, options.textRenderingMode);
			System.Windows.Media.TextOptions.SetTextHintingMode(button, options.textHintingMode);
		}
	}
}
