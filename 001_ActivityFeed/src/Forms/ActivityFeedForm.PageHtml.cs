/*
 * Produces the rest of the page: LinkedIn and Twitter item blocks, the menu bar of category
 * toggles, and the footer. Text is made HTML-safe by WebUtility.HtmlEncode or Tools.GetHtmlString,
 * and values placed inside onclick script strings go through JsAttributeString first. Visibility
 * follows the shared hiddenClasses set: an item whose class is listed gets display:none, and each
 * toggle is drawn twice, active and inactive, with exactly one visible. What the menu bar and
 * footer show also depends on which tabs are visible and which one is selected.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ActivityFeed.SocialNetworks.Facebook;
using ActivityFeed.SocialNetworks.LinkedIn;
using ActivityFeed.SocialNetworks.Twitter;
using ActivityFeed.Base;
using ActivityFeed.Base.Observer;
using ActivityFeed.Resources;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;

namespace ActivityFeed.Forms
{
    public partial class ActivityFeedForm : System.Windows.Forms.UserControl,IObserver
    {
        /// <summary>
        /// Makes a value fit inside a single-quoted JavaScript string that itself sits in a
        /// double-quoted HTML attribute; null gives an empty string.
        /// </summary>
        private static string JsAttributeString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Backslashes are doubled first, so the backslashes added by the later replacements
            // are not doubled again. Line breaks become \r and \n, and '<' becomes \x3C, which the
            // script reads back as '<'.
            string escaped = value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                                  .Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3C");
            // Encoding comes last because the browser decodes the attribute before running the
            // script. For example, O'Neil becomes O\'Neil, then O\&#39;Neil; the attribute hands
            // O\'Neil to the script, which reads it as O'Neil.
            return WebUtility.HtmlEncode(escaped);
        }

        private string HTMLGenerateActivityHeader(LinkedInItem item)
        {
            // The name is a link whose click asks the host, through window.external, to open the
            // profile address in a browser.
            string linkHeadOpen =
                "<div class='name'><a onclick=\"window.external.OpenFileInBrowser('"+JsAttributeString(item.UserLink)+"');\" target='_blank'>" +
                WebUtility.HtmlEncode(item.UserDisplayName) + "</a></div>" + Environment.NewLine;
            string imgHeadOpen =
                "<div class='userpic'><img width='45' height='45' alt='Bild' src='"+WebUtility.HtmlEncode(item.UserPicture)+"' /></div>" + Environment.NewLine;

            string mainclass = "";
            // Ids are prefixed "li_", as Facebook's are "fb_" and Twitter's "tw_", so items from
            // different networks can share an id without clashing in the page.
            string divOpen = "<div id='li_" + WebUtility.HtmlEncode(item.ItemId) + "' ";
            string divClose = Environment.NewLine + "</div>" + Environment.NewLine;

            string htmlHeader = string.Empty;

            // Starts hidden; each branch sets block only when its class is not in hiddenClasses.
            string blockcss = "none";

            // Types are compared case-insensitively. PICU and PROF use the class profile, CONN and
            // CCEM connection, STAT listatus, JGRP group, and PREC and SVPR recommendation. A type
            // that matches no branch returns an empty string, so the item doesn't appear.
            if (item.ItemType.Equals("PICU", StringComparison.OrdinalIgnoreCase))
            {
                if (!hiddenClasses.Contains("profile"))
                {
                    blockcss = "block";
                }
                htmlHeader = divOpen + " class='profile' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" +
                             Tools.GetHtmlString(item.ItemCaption) + "</a>" + divClose + mainclass + divClose;

            }
            else if (item.ItemType.Equals("CONN", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("connection"))
                {
                    blockcss = "block";
                }
                 htmlHeader = divOpen + " class='connection' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" + 
                              Tools.GetHtmlString(item.ItemCaption) + divClose + mainclass + divClose;

            }
            else if (item.ItemType.Equals("CCEM", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("connection"))
                {
                    blockcss = "block";
                }
                 // CCEM adds a link to the other person after the caption, ending the sentence
                 // with a period.
                 htmlHeader = divOpen + " class='connection' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" + 
                              Tools.GetHtmlString(item.ItemCaption) + "<a onclick=\"window.external.OpenFileInBrowser('"+ JsAttributeString(item.ToLink)+"');\" target=_blank>"+WebUtility.HtmlEncode(item.ToDisplayName)+"</a>." +divClose + mainclass + divClose;
            }
            else if (item.ItemType.Equals("PROF", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("profile"))
                {
                    blockcss = "block";
                }
                 // PROF adds a content block after the item: ItemMessage, then " at " and
                 // ItemDescription when that is not empty. A message "Manager" with description
                 // "Sales" gives "Manager at Sales".
                 htmlHeader = divOpen + " class='profile' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" +
                              Tools.GetHtmlString(item.ItemCaption) + divClose + mainclass + divClose +
                              "<div class='content'>" + Tools.GetHtmlString(item.ItemMessage) +
                              (string.IsNullOrEmpty(item.ItemDescription) ? "" : string.Format(" at {0}", Tools.GetHtmlString(item.ItemDescription))) +
                              divClose;
            }
            else if (item.ItemType.Equals("STAT", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("listatus"))
                {
                    blockcss = "block";
                }
                 // STAT shows ItemMessage in place of the caption.
                 htmlHeader = divOpen + " class='listatus' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" + 
                              Tools.GetHtmlString(item.ItemMessage) + divClose + mainclass + divClose;
            }
            else if (item.ItemType.Equals("JGRP", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("group"))
                {
                    blockcss = "block";
                }
                 // JGRP follows the caption with ItemMessage in single quotes, linked through the
                 // host to ItemLink.
                 htmlHeader = divOpen + " class='group' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" +
                              Tools.GetHtmlString(item.ItemCaption) + " '<a onclick=\"window.external.OpenFileInBrowser('" + JsAttributeString(item.ItemLink) + "');\" target=_blank>" + Tools.GetHtmlString(item.ItemMessage) + "</a>'." + divClose + mainclass + divClose; ;
            }
            else if (item.ItemType.Equals("PREC", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("recommendation"))
                {
                    blockcss = "block";
                }
                 // PREC names the recommended person as a link, then puts the recommendation text
                 // on a new line.
                 htmlHeader = divOpen + " class='recommendation' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" +
                              Tools.GetHtmlString(item.ItemCaption) + " <a onclick=\"window.external.OpenFileInBrowser('" + JsAttributeString(item.ToLink) + "');\" target=_blank>"+WebUtility.HtmlEncode(item.ToDisplayName)+"</a>" + "." + "<br />" + Environment.NewLine + Tools.GetHtmlString(item.ItemMessage) + divClose + mainclass +
                              divClose;
            }
            else if (item.ItemType.Equals("SVPR", StringComparison.OrdinalIgnoreCase))
            {
                 if (!hiddenClasses.Contains("recommendation"))
                {
                    blockcss = "block";
                }
                 // SVPR has the same layout, with the link text "you" instead of a name.
                 htmlHeader = divOpen + " class='recommendation' style=\"display:" + blockcss + ";\">" + imgHeadOpen + "<div class='activity'>" + linkHeadOpen + "<div class='typemessage'>" +
                              Tools.GetHtmlString(item.ItemCaption) + " <a onclick=\"window.external.OpenFileInBrowser('" + JsAttributeString(item.ToLink) + "');\" target=_blank> you</a>." + "<br />" + Environment.NewLine + Tools.GetHtmlString(item.ItemMessage) + divClose + mainclass + divClose;
            }
            return htmlHeader;
        }
        private string HTMLGenerateActivityHeader(TwitterItem item)
        {
            string cssHidden = "block";
            // The item's type serves both as its CSS class and as the key into hiddenClasses.
            if (!hiddenClasses.Contains(item.ItemType))
            {
                cssHidden = "block";
            }
            else
            {
                cssHidden = "none";
            }

           string name = "<div class='name'>" + htmlOpenTagA(item.UserDisplayName, item.UserLink, "_blank") + WebUtility.HtmlEncode(item.UserDisplayName) + "</a></div>" + Environment.NewLine;
           string userpic1 = "<div class='userpic'>" + htmlOpenTagA(item.UserDisplayName, item.UserLink, "_blank") + "<img width='45' height='45' alt='Bild' src='" + WebUtility.HtmlEncode(item.UserPicture) + "' /></a></div>" + Environment.NewLine;
           string line1 = "<div id='tw_" + WebUtility.HtmlEncode(item.ItemId!=null && item.ItemId!=""?item.ItemId:item.ItemId) + "' ";
           string line = "</div>" + Environment.NewLine;  
           string htmlHeader = string.Empty;
           htmlHeader = line1 + "class='" + item.ItemType + "' style=\"display:" + cssHidden + ";\">" + Environment.NewLine + userpic1 +  Environment.NewLine + "<div class='activity' style=\"overflow:hidden; word-wrap:break-word;\">" + Environment.NewLine + name;
           // Shortening keeps the first MESSAGELENGTH characters and adds no " ..." mark: with a
           // limit of 300, a 350-character text keeps 300 and shorter texts stay whole. Null and
           // empty messages go to the other branch.
           if (UserOptions.SHORTENMESSAGE && !string.IsNullOrEmpty( item.ItemMessage))
           {
               htmlHeader += "<div class='typemessage'>" + Tools.GetHtmlString(item.ItemMessage.Substring(0,item.ItemMessage.Length< UserOptions.MESSAGELENGTH ? item.ItemMessage.Length : UserOptions.MESSAGELENGTH )); 
           }
           else
           {
               htmlHeader += "<div class='typemessage'>" + Tools.GetHtmlString(item.ItemMessage);
           }
            // The message is followed by ItemLink as a link whose text is the address itself.
            htmlHeader += htmlOpenTagA("normal", item.ItemLink, item.ItemLink, "_blank");
            htmlHeader += string.Format("{0}</a>", WebUtility.HtmlEncode(item.ItemLink));
            htmlHeader = htmlHeader + line + line;
            return htmlHeader;
        }

        private string HTMLGenerateMenuBar()
        {
            // css1 styles a category's active button and css2 its inactive one; every category
            // sets both before its pair is emitted.
            string css1, css2;
            css1 = css2 = "none";
            string pageOut = string.Empty;

            string filePath = Tools.SourcePath.Replace('\\', '/');
            filePath = filePath.Replace("\\", "/");

            pageOut = Environment.NewLine + "<div class='menuBarLeft'>" + Environment.NewLine;

            // Facebook toggles appear only while the Facebook tab is shown and either it or the
            // all tab is selected.
            if (tabFB.PageVisible)
           {
                if (tabControl.SelectedTabPage.Name == "tabALL" || tabControl.SelectedTabPage.Name == "tabFB")
                {
                    //comments
                    if (!hiddenClasses.Contains("fbcomment"))
                    {
                        // A category not in hiddenClasses shows its active button; a hidden one
                        // shows the inactive button, so a click on either swaps the state.
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    // Each button calls the page script function named after its class; the
                    // tooltip comes from Strings and the icon from the pics folder.
                    pageOut += string.Format("<a class='btnFbCommentsActive' onclick=\"btnFbCommentsActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Comments' src='file:///{3}/pics/fb_comments_24.png' />{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_COMMENTS, filePath);
                    pageOut += string.Format("<a class='btnFbCommentsInActive' onclick=\"btnFbCommentsInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Comments' src='file:///{3}/pics/comments_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_COMMENTS, filePath);
                    //profiles
                    if (!hiddenClasses.Contains("fbstatus"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbStatusActive' onclick=\"btnFbStatusActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Status' src='file:///{3}/pics/fb_profile_24.png' />{1}</a>{1}", css1, Environment.NewLine, Strings.BROWSER_MENU_FBSTATUS, filePath);
                    pageOut += string.Format("<a class='btnFbStatusInActive' onclick=\"btnFbStatusInActive_Click();\" style=\"display:{0};\" >{1}\t<img title='{2}' alt='Status' src='file:///{3}/pics/profile_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_FBSTATUS, filePath);
                    //links
                    if (!hiddenClasses.Contains("link"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbLinkActive' onclick=\"btnFbLinkActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Link' src='file:///{3}/pics/fb_links_24.png' />{1}</a>{1}", css1, Environment.NewLine, Strings.BROWSER_MENU_FBLINKS, filePath);
                    pageOut += string.Format("<a class='btnFbLinkInActive' onclick=\"btnFbLinkInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Link' src='file:///{3}/pics/links_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_FBLINKS, filePath);
                    //notes
                    if (!hiddenClasses.Contains("note"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbNoteActive' onclick=\"btnFbNoteActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Note' src='file:///{3}/pics/fb_notes_24.png' />{1}</a>{1}", css1, Environment.NewLine, Strings.BROWSER_MENU_FBNOTES, filePath);
                    pageOut += string.Format("<a class='btnFbNoteInActive' onclick=\"btnFbNoteInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Note' src='file:///{3}/pics/notes_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_FBNOTES, filePath);
                    //photos
                    if (!hiddenClasses.Contains("photo"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbPhotoActive' onclick=\"btnFbPhotoActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Photo' src='file:///{3}/pics/fb_photos_24.png' />{1}</a>{1}", css1, Environment.NewLine, Strings.BROWSER_MENU_FBPHOTOS, filePath);
                    pageOut += string.Format("<a class='btnFbPhotoInActive' onclick=\"btnFbPhotoInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Photo' src='file:///{3}/pics/photos_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_FBPHOTOS, filePath);
                    //videos
                    if (!hiddenClasses.Contains("video"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbVideoActive' onclick=\"btnFbVideoActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Video' src='file:///{3}/pics/fb_videos_24.png' />{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_FBVIDEOS, filePath);
                    pageOut += string.Format("<a class='btnFbVideoInActive' onclick=\"btnFbVideoInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Video' src='file:///{3}/pics/videos_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_FBVIDEOS, filePath);
                    //walltowall
                    if (!hiddenClasses.Contains("walltowall"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbWalltowallActive' onclick=\"btnFbWalltowallActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Wall-To-Wall' src='file:///{3}/pics/fb_walltowall_24.png' />{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_FBWALLTOWALL, filePath);
                    pageOut += string.Format("<a class='btnFbWalltowallInActive' onclick=\"btnFbWalltowallInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Wall-To-Wall' src='file:///{3}/pics/walltowall_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_FBWALLTOWALL, filePath);
                    //applications
                    if (!hiddenClasses.Contains("app"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnFbAppActive' onclick=\"btnFbAppActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='App' src='file:///{3}/pics/fb_app_24.png' />{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_APP, filePath);
                    pageOut += string.Format("<a class='btnFbAppInActive' onclick=\"btnFbAppInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='App' src='file:///{3}/pics/app_24_inactive.png' />{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_APP, filePath);
                    // The line break ends the Facebook row, so LinkedIn toggles start on a new
                    // line when both are drawn.
                    pageOut += "<br />";
                }
            }

            if (tabLI.PageVisible)
            {
                // The same rule applies to LinkedIn with its own tab; under the all tab both rows
                // are drawn.
                if (tabControl.SelectedTabPage.Name == "tabALL" || tabControl.SelectedTabPage.Name == "tabLI")
                {
                    // Every category below overwrites both values, so this reset never reaches a
                    // button.
                    css2 = css1 = "none";
                    //comments
                    if (!hiddenClasses.Contains("licomment"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnLiCommentsActive' onclick=\"btnLiCommentsActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Comments' src='file:///{3}/pics/li_comments_24.png'/>{1}</a>{1}", css1, Environment.NewLine, Strings.BROWSER_MENU_COMMENTS, filePath);
                    pageOut += string.Format("<a class='btnLiCommentsInActive' onclick=\"btnLiCommentsInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Comments' src='file:///{3}/pics/comments_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_COMMENTS, filePath);
                    //yourstatus
                    if (!hiddenClasses.Contains("listatus"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnLiStatusActive' onclick=\"btnLiStatusActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Status' src='file:///{3}/pics/li_profile_24.png'/>{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_LISTATUS, filePath);
                    pageOut += string.Format("<a class='btnLiStatusInActive' onclick=\"btnLiStatusInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Status' src='file:///{3}/pics/profile_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_LISTATUS, filePath);
                    //connections
                    if (!hiddenClasses.Contains("connection"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    // Connections and groups share the same active icon and differ only in their
                    // tooltip and handler.
                    pageOut += string.Format("<a class='btnLiConnectionActive' onclick=\"btnLiConnectionActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Connections' src='file:///{3}/pics/li_groups_24.png'/>{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_LICONNECTIONS, filePath);
                    pageOut += string.Format("<a class='btnLiConnectionInActive' onclick=\"btnLiConnectionInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Connections' src='file:///{3}/pics/groups_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine, Strings.BROWSER_MENU_LICONNECTIONS, filePath);
                    //groups
                    if (!hiddenClasses.Contains("group"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnLiGroupActive' onclick=\"btnLiGroupActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Group' src='file:///{3}/pics/li_groups_24.png'/>{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_GROUPS, filePath);
                    pageOut += string.Format("<a class='btnLiGroupInActive' onclick=\"btnLiGroupInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Group' src='file:///{3}/pics/groups_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_GROUPS, filePath);
                    //profiles
                    if (!hiddenClasses.Contains("profile"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnLiProfileActive' onclick=\"btnLiProfileActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Profile' src='file:///{3}/pics/li_profile_24.png'/>{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_LIPROFILE, filePath);
                    pageOut += string.Format("<a class='btnLiProfileInActive' onclick=\"btnLiProfileInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Profile' src='file:///{3}/pics/profile_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_LIPROFILE, filePath);
                    //recommendations
                    if (!hiddenClasses.Contains("recommendation"))
                    {
                        css1 = "block";
                        css2 = "none";
                    }
                    else
                    {
                        css1 = "none";
                        css2 = "block";
                    }
                    pageOut += string.Format("<a class='btnLiRecommendationActive' onclick=\"btnLiRecommendationActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Recommendation' src='file:///{3}/pics/li_recommendation_24.png'/>{1}</a>{1}", css1, Environment.NewLine,Strings.BROWSER_MENU_LIRECOMMENDATION, filePath);
                    pageOut += string.Format("<a class='btnLiRecommendationInActive' onclick=\"btnLiRecommendationInActive_Click();\" style=\"display:{0};\">{1}\t<img title='{2}' alt='Recommendation' src='file:///{3}/pics/recommendation_24_inactive.png'/>{1}</a>{1}", css2, Environment.NewLine,Strings.BROWSER_MENU_LIRECOMMENDATION, filePath);
                }
            }

            pageOut += "</div>" + Environment.NewLine; //end menu

            return pageOut;
        }

        private string HTMLGenerateSiteFooter()
        {
            string lastupdate="";
            string newpncounter="";
            // A default LastUpdateTime means no update has finished yet, so no time line is
            // written.
            if (LastUpdateTime != default(DateTime))
            {
                lastupdate = string.Format("<div class='timestampBottom'><font size=1>{0}{1} </font></div>{2}",Strings.BROWSER_LASTUPDATEAT, LastUpdateTime.ToLongTimeString(),Environment.NewLine);
            }

            // && binds tighter than ||, so the counter appears in two cases: there are new
            // messages and the Facebook tab is visible and selected, or the all tab is selected
            // and any network tab is visible, even at a count of zero.
            if (this.NewPNCountFb > 0 && tabFB.PageVisible && tabControl.SelectedTabPage.Name == "tabFB" || (((tabLI.PageVisible || tabFB.PageVisible) || tabTW.PageVisible) && tabControl.SelectedTabPage.Name == "tabALL"))
            {
                // The count is shown inside a whitelink anchor to the service's messages page,
                // opened in a new window.
                newpncounter = string.Format("<div class='newPnCountFb'>{2}{0}</a></div>{1}", this.NewPNCountFb.ToString(),Environment.NewLine, htmlOpenTagA("whitelink","New Messages", "http://www.facebook.com/?sk=messages", "_blank"));
            }
            // The footer closes a div opened earlier in the page, then the body and html, with the
            // update time placed before the message counter.
            string htmlFooter = string.Format("\r\n</div>{2}{0}{2}{1}</body>\r\n</html>", lastupdate,newpncounter,Environment.NewLine);

            return htmlFooter;
        }
    }
}
