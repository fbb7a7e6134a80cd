/*
 * Builds HTML pager markup from a page number and either a record count with a page size or a
 * ready page count. Each overload concatenates up to four parts: first/previous/next/last links, a
 * count summary, an optional drop-down that posts the chosen page, and a window of numbered links
 * around the current page with that page shown in red. Links use either a query string
 * "?"+KeyStr+"&page=n" or a file-style address ItemID+"_"+n+fix. Methods share no state, and the
 * first overload only fills in defaults for the second.
 */
namespace JPageIndex
{
    /// <summary>
    /// 分页类，获取显示分页控制的HTML代码
    /// </summary>
    public class GetIndex
    {
        /// <summary>
        /// 指定记录数、当前页码、分页大小，生成页码HTML
        /// </summary>
        /// <param name="RecordCount">记录数量</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="isSelect">是否显示<Select>标签[1]是[0]否</param>
        /// <param name="isNunber">是否显示页码导航[1]是[0]否</param>
        /// <param name="KeyStr">传入页码参数[如:page]，如Action.Aspx?Page={0}&id=123&。注意:不需要加问号"?"，一般不算跳转时使用</param>
        /// <returns></returns>
        public static string Get(int RecordCount, int PageIndex, int PageSize, int isSelect, int isNunber, string KeyStr)
        {
            // Turns on the first/previous/next/last links and shows 5 page numbers on each side of
            // the current page.
            return Get(RecordCount, PageIndex, PageSize, KeyStr, 1, isSelect, isNunber, 5);
        }

        /// <summary>
        /// 指定记录数、当前页码、分页大小、链接地址，生成页码HTML
        /// </summary>
        /// <param name="RecordCount">记录数量</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="KeyStr">传入页码参数[如:page]，如Action.Aspx?Page={0}&id=123&。注意:不需要加问号"?"，一般不算跳转时使用</param>
        /// <param name="IsNav">是否显示导航'首页'，'下页'，'上页'，'末页'[1]是[0]否</param>
        /// <param name="isSelect">是否显示'Select'标签[1]是[0]否</param>
        /// <param name="isNunber">是否显示页码导航[1]是[0]否</param>
        /// <param name="Nunber">要显示的上下页数量</param>
        /// <returns></returns>
        public static string Get(int RecordCount, int PageIndex, int PageSize, string KeyStr, int IsNav, int isSelect, int isNunber, int Nunber)
        {
            string strHTML = string.Empty;
            // Ceiling division, e.g. 95 records at 10 per page gives 9 with remainder 5, so 10
            // pages. A PageSize of 0 throws DivideByZeroException.
            int PageCount = RecordCount % PageSize == 0 ? RecordCount / PageSize : RecordCount / PageSize + 1;
            // Zero records still produce one page, so the pager renders "1/1" instead of "0".
            PageCount = PageCount < 1 ? 1 : PageCount;
            // A page number past the end is pulled back to the last page, e.g. 12 with 10 pages
            // becomes 10.
            PageIndex = PageIndex > PageCount ? PageCount : PageIndex;

            strHTML += "<div class=\"cp_PageIndex\">";

            if (isSelect == 1)
            {
                // The form wraps everything up to the closing tag added near the end, so the
                // select below posts its "page" field back to the same query.
                strHTML = strHTML + "<form method=\"Post\" action=\"?" + KeyStr + "\">";
            }

            if (IsNav == 1)
            {
                // The first and last page states show plain text labels instead of links. On a
                // one-page result both branches print text only.
                if (PageIndex == 1)
                {
                    strHTML += "首页 上一页 ";
                }
                else
                {
                    strHTML = strHTML + "<a href=\"?" + KeyStr + "&page=" + "1" + "\">首页 </a>";
                    strHTML += "<a href=\"?" + KeyStr + "&page=" + (PageIndex - 1) + "\">上一页 </a>";
                }
                if (PageIndex == PageCount)
                {
                    strHTML += "下一页 末页 ";
                }
                else
                {
                    strHTML += "<a href=\"?" + KeyStr + "&page=" + (PageIndex + 1) + "\">下一页 </a>";
                    strHTML += "<a href=\"?" + KeyStr + "&page=" + PageCount + "\">末页 </a>";

                }

                // The summary shows the clamped page number, so it can differ from the value the
                // caller passed.
                strHTML += "共 " + RecordCount + " 条记录 页次：" + PageIndex + "/" + PageCount + "页 ";
            }



            if (isSelect == 1)
            {
                // onChange submits the enclosing form, so this only works when the form opened
                // above is present, which is also gated by isSelect.
                strHTML += "转到：<select name='page' size='1' onChange='javascript:submit()'>";
                // After option 101 is written, the i > 100 test adds a "..." entry with value 0
                // and stops. At most 101 real page options appear, whatever PageCount is.
                for (int i = 1; i <= PageCount; i++)
                {
                    strHTML += "<option value='" + i + "'";
                    if (i == PageIndex) strHTML += " selected";
                    strHTML += ">" + i + "</option>";
                    if (i > 100)
                    {
                        strHTML += "<option value=0>...</option>";
                        break;
                    }
                }
                strHTML += "</select> 页 ";
            }

            if (isNunber == 1)
            {
                int firstint = 1, endint = 1;
                // The window spans Nunber pages each side, clipped to 1..PageCount. For example,
                // page 7 with Nunber 5 and 9 pages gives links 2 through 9.
                firstint = PageIndex - Nunber;
                endint = PageIndex + Nunber;
                firstint = firstint < 1 ? 1 : firstint;
                endint = endint > PageCount ? PageCount : endint;

                for (int i = firstint; i <= endint; i++)
                {
                    // The current page is still a link; only the red font marks it.
                    if (i == PageIndex)
                        strHTML = strHTML + "<a href=\"?" + KeyStr + "&page=" + i + "\"><font color='#ff0000'>" + i + " </font></a>";
                    else
                        strHTML = strHTML + "<a href=\"?" + KeyStr + "&page=" + i + "\">" + i + " </a>";
                }
            }

            if (isSelect == 1)
            {
                strHTML += "</form>";
            }
            strHTML += "</div>";

            return strHTML;
        }


        /// <summary>
        /// 已指定格式指定记录数、当前页码、分页大小、链接地址，生成页码HTML
        /// </summary>
        /// <param name="RecordCount">记录数量</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页大小</param>
        /// <param name="isNunber">是否显示页码导航[1]是[0]否</param>
        /// <returns></returns>
        public static string Get(int RecordCount, int PageIndex, int PageSize, int isNunber, string Itemid, string fix)
        {
            string strHTML = string.Empty;
            int RecordCount_ = RecordCount;
            // PageCount is computed before the guard below, so a PageSize of 0 throws here instead
            // of reaching the fallback text.
            int PageCount = RecordCount_ % PageSize == 0 ? RecordCount_ / PageSize : RecordCount_ / PageSize + 1;
            PageIndex = PageIndex > PageCount ? PageCount : PageIndex;
            // If any of page, size, record count or page count is not positive, the method emits
            // only unlinked labels. Zero records therefore never produce numbered links.
            if (PageIndex > 0 && PageSize > 0 && RecordCount_ > 0 && PageCount > 0)
            {
                if (PageIndex == 1)
                {
                    strHTML += "首页 上一页 ";
                }
                else
                {
                    // Addresses are ItemID, "_", the page number and the suffix, e.g. "list" and
                    // ".html" give "list_1.html".
                    strHTML = strHTML + "<a href=\"" + Itemid + "_1" + fix + "\">首页 </a>";
                    strHTML += "<a href=\"" + Itemid + "_" + (PageIndex - 1) + fix + "\">上一页 </a>";
                }

                if (PageIndex == PageCount)
                {
                    strHTML += "下一页 末页 ";
                }
                else
                {
                    strHTML += "<a href=\"" + Itemid + "_" + (PageIndex + 1) + fix + "\">下一页 </a>";
                    strHTML += "<a href=\"" + Itemid + "_" + PageCount + fix + "\">末页 </a>";
                }

                // Unlike the other overloads, this output has no wrapping div. The record count is
                // printed twice, once as RecordCount and once as RecordCount_, which hold the same
                // value.
                strHTML += "共 " + RecordCount + " 条记录  页次：" + PageIndex + "/" + PageCount + "页 共" + RecordCount_ + "条 ";
                if (isNunber == 1)
                {
                    int firstint = 1, endint = 1;
                    // Fixed window of 5 pages on each side, clipped the same way as in the
                    // configurable overloads.
                    firstint = PageIndex - 5;
                    endint = PageIndex + 5;
                    firstint = firstint < 1 ? 1 : firstint;
                    endint = endint > PageCount ? PageCount : endint;
                    for (int i = firstint; i <= endint; i++)
                    {
                        if (i == PageIndex)
                            strHTML = strHTML + "<a href=\"" + Itemid + "_" + i + fix + "\"><font color='#ff0000'>" + i + " </font></a>";
                        else
                            strHTML = strHTML + "<a href=\"" + Itemid + "_" + i + fix + "\">" + i + " </a>";
                    }
                }
            }
            else
            {
                strHTML += "首页 上一页 下一页 末页";
            }

            return strHTML;
        }

        /// <summary>
        /// 已指定格式并且带HTML样式格式，指定记录数、当前页码、分页大小、链接地址，生成页码HTML
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="isNunber">是否显示页码导航[1]是[0]否</param>
        /// <param name="ItemID">要跳转的地址链接</param>
        /// <param name="fix">跳转的地址后缀名</param>
        /// <param name="IsNav">显示方式: 如:首页 上页 下页 末页</param>
        /// <param name="Nunber">要显示的上下页数量</param>
        /// <returns></returns>
        public static string Get(int PageCount, int PageIndex, string ItemID, string fix, int IsNav, int isNunber, int Nunber)
        {
            // Takes PageCount as given with no clamping of PageIndex, so the caller must keep 1 <=
            // PageIndex <= PageCount. An index above PageCount makes the "next" and "last" links
            // appear.
            string strHTML = string.Empty;
            strHTML += "<div class=\"cp_PageIndex\">";

            if (IsNav == 1)
            {
                if (PageIndex == 1)
                {
                    strHTML += "首页 上一页 ";
                }
                else
                {
                    strHTML = strHTML + "<a href=\"" + ItemID + "_1" + fix + "\">首页 </a>";
                    strHTML += "<a href=\"" + ItemID + "_" + (PageIndex - 1) + fix + "\">上一页 </a>";
                }
                if (PageIndex == PageCount)
                {
                    strHTML += "下一页 末页 ";
                }
                else
                {
                    strHTML += "<a href=\"" + ItemID + "_" + (PageIndex + 1) + fix + "\">下一页 </a>";
                    strHTML += "<a href=\"" + ItemID + "_" + PageCount + fix + "\">末页 </a>";

                }

                // No record total is shown because this overload is never told the record count.
                strHTML += "页次：" + PageIndex + "/" + PageCount + "页 ";
            }




            if (isNunber == 1)
            {
                int firstint = 1, endint = 1;
                // Same window rule as the query-string overload, but links use the ItemID_n+fix
                // form.
                firstint = PageIndex - Nunber;
                endint = PageIndex + Nunber;
                firstint = firstint < 1 ? 1 : firstint;
                endint = endint > PageCount ? PageCount : endint;

                for (int i = firstint; i <= endint; i++)
                {
                    if (i == PageIndex)
                        strHTML = strHTML + "<a href=\"" + ItemID + "_" + i.ToString() + fix + "\"><font color='#ff0000'>" +
                                  i + " </font></a>";
                    else
                        strHTML = strHTML + "<a href=\"" + ItemID + "_" + i.ToString() + fix + "\">" + i + " </a>";
                }
            }

            strHTML += "</div>";
            return strHTML;
        }
    }
}
