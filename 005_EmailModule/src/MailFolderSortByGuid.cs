using System;
using System.Collections.Generic;
using System.Collections;

namespace EmailModule
{
    /// <summary>
    /// класс для сравнения объектов MailFolder по FolderID
    /// </summary>
    public class MailFolderSortByGuid : IComparer<MailFolder>
    {
        /// <summary>
        /// функция сравнивания FolderID 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(MailFolder x, MailFolder y)
        {
            // Orders by the text form of FolderID under current-culture rules, not by its own
            // value. A null folder throws here, so sorted lists must hold none.
            return String.Compare(x.FolderID.ToString(), y.FolderID.ToString());
        }
    }
}
