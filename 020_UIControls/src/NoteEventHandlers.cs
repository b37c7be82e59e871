namespace UIControls
{
    /// <summary>Raised by NoteControl's print menu.</summary>
    public delegate void NotePrintEventHandler();

    /// <summary>Raised by NoteControl's edit menu and a double-click on its frame.</summary>
    public delegate void NoteEditEventHandler();
}
