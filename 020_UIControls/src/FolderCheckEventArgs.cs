/*
 * Carries a folder, and whether it was checked or unchecked, to event handlers.
 */
using System;
using BLL;

namespace UIControls {
  public class FolderCheckEventArgs : System.EventArgs {
    public bool Checked;
    public Folder Folder;
    public FolderCheckEventArgs(bool check, Folder folder) {
      Checked = check;
      Folder = folder;
    }
  }
}
