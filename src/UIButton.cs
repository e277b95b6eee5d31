public class UIButton : UIElement
{
    /// <summary>
    /// The object and message that a click is sent to.
    /// </summary>
    public Instantiator.MethodReference Receiver { get; set; }

    /// <summary>
    /// Sent by the engine's input when the button is clicked.
    /// </summary>
    private void OnClick()
    {
        Receiver.receiver.SendMessage(Receiver.message, new UIEvent());
    }
}
