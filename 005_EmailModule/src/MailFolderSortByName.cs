using System;
using System.Collections.Generic;
using System.Collections;

namespace EmailModule
{
    /// <summary>
    /// класс для сравнения объектов MailFolder по FolderName
    /// </summary>
    public class MailFolderSortByName : IComparer<MailFolder>
    {
        /// <summary>
        /// функция сравнивания FolderName 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(MailFolder x, MailFolder y)
        {
            // Culture-sensitive and case-sensitive; a null FolderName sorts before any name, and
            // two nulls count as equal. A null folder itself throws.
            return String.Compare(x.FolderName, y.FolderName);
        }
    }
}
