/// <summary>
/// Supplies seven text strings: title, subtitle, button, description, warning, hint and footer.
/// </summary>
internal interface ILocalizedTextSet
{
    string GetTitleText();

    string GetSubtitleText();

    string GetButtonText();

    string GetDescriptionText();

    string GetWarningText();

    string GetHintText();

    string GetFooterText();
}
