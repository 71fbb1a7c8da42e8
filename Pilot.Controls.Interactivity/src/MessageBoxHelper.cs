/*
 * Provides short wrappers over the WPF MessageBox for one-button notices and for two- or
 * three-button questions. Notices go through ShowMessage with an OK button and a caption of Error,
 * Information or Warning unless a caption is given. Questions go through the
 * ShowQuestionWithButton overloads, which add the button set, an optional default result and, when
 * no caption is passed, the text "Please confirm...". Each call blocks until the user closes the
 * box.
 */
using System.Windows;

namespace belvaro;

public static class MessageBoxHelper
{
    public static void ShowError(string message)
    {
        // Notices return nothing, so the OK press is discarded.
        ShowMessage(message, "Error", MessageBoxImage.Error);
    }

    public static void ShowError(string message, string caption)
    {
        ShowMessage(message, caption, MessageBoxImage.Error);
    }

    public static void ShowInformation(string message)
    {
        ShowMessage(message, "Information", MessageBoxImage.Information);
    }

    public static void ShowInformation(string message, string caption)
    {
        ShowMessage(message, caption, MessageBoxImage.Information);
    }

    public static void ShowWarning(string message)
    {
        ShowMessage(message, "Warning", MessageBoxImage.Warning);
    }

    public static void ShowWarning(string message, string caption)
    {
        ShowMessage(message, caption, MessageBoxImage.Warning);
    }

    /// <summary>
    /// Returns the MessageBoxResult for the button the user pressed, Yes or No here.
    /// </summary>
    public static MessageBoxResult ShowYesNo(string message, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, icon, MessageBoxButton.YesNo);
    }

    public static MessageBoxResult ShowYesNo(string message, string caption, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.YesNo);
    }

    /// <summary>
    /// defaultResult picks the button selected when the box opens; for example, MessageBoxResult.No
    /// makes pressing Enter answer No.
    /// </summary>
    public static MessageBoxResult ShowYesNo(string message, string caption, MessageBoxImage icon, MessageBoxResult defaultResult)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.YesNo, defaultResult);
    }

    /// <summary>
    /// Adds a Cancel button, so callers must handle Cancel as well as Yes and No.
    /// </summary>
    public static MessageBoxResult ShowYesNoCancel(string message, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, icon, MessageBoxButton.YesNoCancel);
    }

    public static MessageBoxResult ShowYesNoCancel(string message, string caption, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.YesNoCancel);
    }

    public static MessageBoxResult ShowYesNoCancel(string message, string caption, MessageBoxImage icon, MessageBoxResult defaultResult)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.YesNoCancel, defaultResult);
    }

    public static MessageBoxResult ShowOkCancel(string message, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, icon, MessageBoxButton.OKCancel);
    }

    public static MessageBoxResult ShowOkCancel(string message, string caption, MessageBoxImage icon)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.OKCancel);
    }

    public static MessageBoxResult ShowOkCancel(string message, string caption, MessageBoxImage icon, MessageBoxResult defaultResult)
    {
        return ShowQuestionWithButton(message, caption, icon, MessageBoxButton.OKCancel, defaultResult);
    }

    #region

    /// <summary>
    /// Every notice reaches MessageBox here, always with the OK button only.
    /// </summary>
    private static void ShowMessage(string message, string caption, MessageBoxImage icon)
    {
        MessageBox.Show(message, caption, MessageBoxButton.OK, icon);
    }

    private static MessageBoxResult ShowQuestionWithButton(string message, MessageBoxImage icon, MessageBoxButton button)
    {
        // This is the fallback caption for questions shown without one.
        return MessageBox.Show(message, "Please confirm...", button, icon);
    }

    private static MessageBoxResult ShowQuestionWithButton(string message, string caption, MessageBoxImage icon, MessageBoxButton button)
    {
        return MessageBox.Show(message, caption, button, icon);
    }

    private static MessageBoxResult ShowQuestionWithButton(string message, string caption, MessageBoxImage icon, MessageBoxButton button, MessageBoxResult defaultResult)
    {
        return MessageBox.Show(message, caption, button, icon, defaultResult);
    }

    #endregion
}
