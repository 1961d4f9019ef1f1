internal partial class Module
{
    public static unsafe void PagingInit(CPaging* paging, sbyte* sPagingIDCol, sbyte* sPagingIDColMinValue, sbyte* sPagingPriCol, sbyte* sPagingSQLFrom, sbyte* sPagingSQLWhereAdditional, int bReset)
    {
        if (bReset == 1)
        {
            kiq(paging);
        }
        // The five text fields are filled in the order 36, 44, 40, 48, 52 through gkh, each with
        // its own length; a null argument passes length 0 rather than calling strlen on it.
        nint idCol = (nint)paging + 36;
        int whereLength, fromLength, priColLength, minValueLength, idColLength;
        if (sPagingIDCol == null)
        {
            idColLength = 0;
        }
        else
        {
            idColLength = (int)strlen(sPagingIDCol);
        }
        gkh((ATL.h*)idCol, sPagingIDCol, idColLength);
        nint minValue = (nint)paging + 44;
        if (sPagingIDColMinValue == null)
        {
            minValueLength = 0;
        }
        else
        {
            minValueLength = (int)strlen(sPagingIDColMinValue);
        }
        gkh((ATL.h*)minValue, sPagingIDColMinValue, minValueLength);
        nint priCol = (nint)paging + 40;
        if (sPagingPriCol == null)
        {
            priColLength = 0;
        }
        else
        {
            priColLength = (int)strlen(sPagingPriCol);
        }
        gkh((ATL.h*)priCol, sPagingPriCol, priColLength);
        nint sqlFrom = (nint)paging + 48;
        if (sPagingSQLFrom == null)
        {
            fromLength = 0;
        }
        else
        {
            fromLength = (int)strlen(sPagingSQLFrom);
        }
        gkh((ATL.h*)sqlFrom, sPagingSQLFrom, fromLength);
        nint sqlWhere = (nint)paging + 52;
        if (sPagingSQLWhereAdditional == null)
        {
            whereLength = 0;
        }
        else
        {
            whereLength = (int)strlen(sPagingSQLWhereAdditional);
        }
        gkh((ATL.h*)sqlWhere, sPagingSQLWhereAdditional, whereLength);
    }
    /// <summary>
    /// Hands the string at offset 92 of the paging object to gkk together with sBaseSQL, then has
    /// kiy build sSQL with direction flag 0; PagingBuildSqlReverse differs only in passing 1.
    /// </summary>
    public static unsafe void PagingBuildSql(CPaging* paging, ATL.g* sBaseSQL, ATL.g* sSQL)
    {
        gkk((ATL.h*)sBaseSQL, (ATL.h*)((nint)paging + 92));
        kiy(paging, sSQL, 0);
    }
    public static unsafe void PagingBuildSqlReverse(CPaging* paging, ATL.g* sBaseSQL, ATL.g* sSQL)
    {
        gkk((ATL.h*)sBaseSQL, (ATL.h*)((nint)paging + 92));
        kiy(paging, sSQL, 1);
    }
    /// <summary>
    /// Copies sPath, including its terminating zero, into the character buffer that starts at
    /// offset 4 of the path object, then trims trailing backslashes, so "C:\dir\\" is stored as
    /// "C:\dir".
    /// </summary>
    public static unsafe void PathSet(PRIVOTIA.CPath* path, sbyte* sPath)
    {
        sbyte* source = sPath;
        sbyte c;
        PRIVOTIA.CPath* buffer = (PRIVOTIA.CPath*)((nint)path + 4);
        // The copy writes through one running source pointer: buffer minus sPath is a fixed
        // distance, so offset plus source always lands on the matching byte of the destination.
        PRIVOTIA.CPath* offset = (PRIVOTIA.CPath*)((nint)buffer - (nint)sPath);
        do
        {
            c = *source;
            *(sbyte*)((nint)offset + (nint)source) = c;
            source = (sbyte*)((nint)source + 1);
        }
        while (c != 0);
        // The trim runs on the stored copy, not on the caller's string, which is left unchanged.
        PathStripTrailingBackslashes(path, (sbyte*)buffer);
    }
    /// <summary>
    /// Truncates the stored path at its last backslash (92), so "C:\a\b.txt" becomes "C:\a"; with
    /// no backslash after the first character the path is unchanged, and the result is 1 in every
    /// case.
    /// </summary>
    public static unsafe int PathRemoveFileName(PRIVOTIA.CPath* path)
    {
        sbyte* cursor;
        PRIVOTIA.CPath* buffer = (PRIVOTIA.CPath*)((nint)path + 4);
        uint length = strlen((sbyte*)buffer);
        // The scan starts at the terminating zero, at offset 4 plus length, and walks back,
        // stopping before it reaches the first byte of the buffer.
        cursor = (sbyte*)((nint)path + (int)length + 4);
        while ((nint)cursor != (nint)buffer)
        {
            if (*cursor == 92)
            {
                *cursor = 0;
                break;
            }
            cursor = (sbyte*)((nint)cursor - 1);
        }
        return 1;
    }
    /// <summary>
    /// Removes every leading backslash in place by shifting the whole string left one byte per
    /// backslash, so "\\x" becomes "x"; a string that does not start with a backslash is left
    /// untouched.
    /// </summary>
    public static unsafe void PathStripLeadingBackslashes(PRIVOTIA.CPath* path, sbyte* sPath)
    {
        if (*sPath == 92)
        {
            sbyte* cursor;
            sbyte c;
            sbyte* next = (sbyte*)((nint)sPath + 1);
            // offset is minus one, so each byte read at cursor is written one position earlier,
            // including the terminator that ends the inner loop.
            sbyte* offset = (sbyte*)((nint)sPath - (nint)next);
            do
            {
                cursor = next;
                do
                {
                    c = *cursor;
                    *(sbyte*)((nint)offset + (nint)cursor) = c;
                    cursor = (sbyte*)((nint)cursor + 1);
                }
                while (c != 0);
            }
            while (*sPath == 92);
        }
    }
    /// <summary>
    /// Overwrites trailing backslashes with zero until the last character is something else or the
    /// string is empty, so "a\\" becomes "a" and "\\" becomes "".
    /// </summary>
    public static unsafe void PathStripTrailingBackslashes(PRIVOTIA.CPath* path, sbyte* sPath)
    {
        sbyte* last;
        uint length = strlen(sPath);
        last = (sbyte*)((nint)sPath + (int)length - 1);
        // The length check comes first, so an empty string never reads the byte before sPath.
        if (length != 0 && *last == 92)
        {
            sbyte* before = (sbyte*)((nint)sPath - 1);
            do
            {
                *last = 0;
                length = strlen(sPath);
                // before is sPath minus one, so before plus the new length again points at the new
                // last character.
                last = (sbyte*)((nint)before + (int)length);
            }
            while (length != 0 && *last == 92);
        }
    }
    /// <summary>
    /// Returns a pointer into the stored buffer just past the last backslash, for example "b.txt"
    /// for "C:\a\b.txt"; with no backslash after the first character the whole buffer is returned,
    /// so the result is never null.
    /// </summary>
    public static unsafe sbyte* PathGetFileName(PRIVOTIA.CPath* path)
    {
        sbyte* cursor;
        PRIVOTIA.CPath* buffer = (PRIVOTIA.CPath*)((nint)path + 4);
        uint length = strlen((sbyte*)buffer);
        cursor = (sbyte*)((nint)path + (int)length + 4);
        while ((nint)cursor != (nint)buffer)
        {
            if (*cursor == 92)
            {
                return (sbyte*)((nint)cursor + 1);
            }
            cursor = (sbyte*)((nint)cursor - 1);
        }
        return (sbyte*)buffer;
    }
    /// <summary>
    /// Replaces each of the characters \ / : * ? &lt; &gt; | with an underscore in place and
    /// returns the same pointer, so "a:b?.txt" becomes "a_b_.txt"; an empty string is returned
    /// unchanged.
    /// </summary>
    public static unsafe sbyte* SanitizeFileName(sbyte* sFileName)
    {
        sbyte c;
        sbyte* cursor = sFileName;
        if (*sFileName != 0)
        {
            do
            {
                c = *cursor;
                switch (c)
                {
                case 92:
                case 47:
                case 58:
                case 42:
                case 63:
                case 60:
                case 62:
                case 124:
                    *cursor = 95;
                    break;
                }
                cursor = (sbyte*)((nint)cursor + 1);
            }
            while (*cursor != 0);
        }
        return sFileName;
    }
    /// <summary>
    /// Binds the company page's controls and strings: each control ID is attached both to a control
    /// member, at 80-byte steps from offset 132, and to a string member, at 4-byte steps from
    /// offset 1172.
    /// </summary>
    public static unsafe void PrefsDatabaseCompanyDoDataExchange(CPrefsDatabaseCompany* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1242, (CWnd*)((nint)page + 132));
        DDX_Control(pDX, 1240, (CWnd*)((nint)page + 212));
        DDX_Control(pDX, 1239, (CWnd*)((nint)page + 292));
        DDX_Control(pDX, 1247, (CWnd*)((nint)page + 372));
        DDX_Control(pDX, 1244, (CWnd*)((nint)page + 452));
        DDX_Control(pDX, 1246, (CWnd*)((nint)page + 532));
        DDX_Control(pDX, 1245, (CWnd*)((nint)page + 612));
        DDX_Control(pDX, 1243, (CWnd*)((nint)page + 692));
        DDX_Control(pDX, 1252, (CWnd*)((nint)page + 772));
        DDX_Control(pDX, 1251, (CWnd*)((nint)page + 852));
        DDX_Control(pDX, 1248, (CWnd*)((nint)page + 932));
        DDX_Control(pDX, 1250, (CWnd*)((nint)page + 1012));
        DDX_Control(pDX, 1249, (CWnd*)((nint)page + 1092));
        DDX_Text(pDX, 1252, (ATL.g*)((nint)page + 1172));
        DDX_Text(pDX, 1239, (ATL.g*)((nint)page + 1176));
        DDX_Text(pDX, 1242, (ATL.g*)((nint)page + 1180));
        DDX_Text(pDX, 1249, (ATL.g*)((nint)page + 1184));
        DDX_Text(pDX, 1250, (ATL.g*)((nint)page + 1188));
        DDX_Text(pDX, 1248, (ATL.g*)((nint)page + 1192));
        DDX_Text(pDX, 1251, (ATL.g*)((nint)page + 1196));
        DDX_Text(pDX, 1243, (ATL.g*)((nint)page + 1200));
        DDX_Text(pDX, 1245, (ATL.g*)((nint)page + 1204));
        DDX_Text(pDX, 1246, (ATL.g*)((nint)page + 1208));
        DDX_Text(pDX, 1244, (ATL.g*)((nint)page + 1212));
        DDX_Text(pDX, 1247, (ATL.g*)((nint)page + 1216));
        DDX_Text(pDX, 1240, (ATL.g*)((nint)page + 1220));
    }
    /// <summary>
    /// Calls mpn with 1 and sets no flag of its own, unlike the other preference pages' change
    /// handlers.
    /// </summary>
    public static unsafe void PrefsDatabaseCompanyOnChange(CPrefsDatabaseCompany* page)
    {
        mpn((CPropertyPage*)page, 1);
    }
    /// <summary>
    /// Mixes check boxes (int members), a combo box string at 456, a text string at 916 and an
    /// integer text field at 920 alongside the control bindings; control 1800 is bound both as text
    /// and as a control.
    /// </summary>
    public static unsafe void PrefsDatabaseGeneralDoDataExchange(CPrefsDatabaseGeneral* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1441, (CWnd*)((nint)page + 136));
        DDX_Control(pDX, 1194, (CWnd*)((nint)page + 216));
        DDX_Control(pDX, 1165, (CWnd*)((nint)page + 296));
        DDX_Control(pDX, 1166, (CWnd*)((nint)page + 376));
        DDX_CBString(pDX, 1166, (ATL.g*)((nint)page + 456));
        DDX_Check(pDX, 1194, (int*)((nint)page + 464));
        DDX_Check(pDX, 1165, (int*)((nint)page + 468));
        DDX_Check(pDX, 1441, (int*)((nint)page + 472));
        DDX_Control(pDX, 1572, (CWnd*)((nint)page + 480));
        DDX_Text(pDX, 1800, (ATL.g*)((nint)page + 916));
        DDX_Text(pDX, 1801, (int*)((nint)page + 920));
        DDX_Control(pDX, 1802, (CWnd*)((nint)page + 560));
        DDX_Control(pDX, 1800, (CWnd*)((nint)page + 640));
        DDX_Control(pDX, 1996, (CWnd*)((nint)page + 720));
        DDX_Control(pDX, 1860, (CWnd*)((nint)page + 800));
        DDX_Control(pDX, 1998, (CWnd*)((nint)page + 924));
        DDX_Control(pDX, 1997, (CWnd*)((nint)page + 1004));
        DDX_Control(pDX, 2025, (CWnd*)((nint)page + 1084));
        DDX_Check(pDX, 1997, (int*)((nint)page + 1164));
        DDX_Check(pDX, 1998, (int*)((nint)page + 1168));
    }
    /// <summary>
    /// Calls mpn with 1 and then clears the int at offset 880, whereas most other pages' change
    /// handlers set their flag to 1.
    /// </summary>
    public static unsafe void PrefsDatabaseGeneralOnChange(CPrefsDatabaseGeneral* page)
    {
        mpn((CPropertyPage*)page, 1);
        *(int*)((nint)page + 880) = 0;
    }
    /// <summary>
    /// Each of the nine control IDs is bound to a control member, 80 bytes apart from offset 136,
    /// and to a string member, 4 bytes apart from offset 856, with the string bindings in reverse
    /// ID order.
    /// </summary>
    public static unsafe void PrefsDatabaseOtherDoDataExchange(CPrefsDatabaseOther* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1189, (CWnd*)((nint)page + 136));
        DDX_Control(pDX, 1188, (CWnd*)((nint)page + 216));
        DDX_Control(pDX, 1186, (CWnd*)((nint)page + 296));
        DDX_Control(pDX, 1191, (CWnd*)((nint)page + 376));
        DDX_Control(pDX, 1190, (CWnd*)((nint)page + 456));
        DDX_Control(pDX, 1193, (CWnd*)((nint)page + 536));
        DDX_Control(pDX, 1442, (CWnd*)((nint)page + 616));
        DDX_Control(pDX, 1192, (CWnd*)((nint)page + 696));
        DDX_Control(pDX, 1187, (CWnd*)((nint)page + 776));
        DDX_Text(pDX, 1187, (ATL.g*)((nint)page + 856));
        DDX_Text(pDX, 1192, (ATL.g*)((nint)page + 860));
        DDX_Text(pDX, 1442, (ATL.g*)((nint)page + 864));
        DDX_Text(pDX, 1193, (ATL.g*)((nint)page + 868));
        DDX_Text(pDX, 1190, (ATL.g*)((nint)page + 872));
        DDX_Text(pDX, 1191, (ATL.g*)((nint)page + 876));
        DDX_Text(pDX, 1186, (ATL.g*)((nint)page + 880));
        DDX_Text(pDX, 1188, (ATL.g*)((nint)page + 884));
        DDX_Text(pDX, 1189, (ATL.g*)((nint)page + 888));
    }
    /// <summary>
    /// Calls mpn with 1 and then sets the int at offset 132 to 1.
    /// </summary>
    public static unsafe void PrefsDatabaseOtherOnChange(CPrefsDatabaseOther* page)
    {
        mpn((CPropertyPage*)page, 1);
        *(int*)((nint)page + 132) = 1;
    }
    /// <summary>
    /// Binds eighteen controls, 80 bytes apart from offset 164, to strings 4 bytes apart from
    /// offset 1604, then a further three (1633 to 1635) with controls from 1676 and strings from
    /// 1916.
    /// </summary>
    public static unsafe void PrefsDatabaseTermsDoDataExchange(CPrefsDatabaseTerms* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1172, (CWnd*)((nint)page + 164));
        DDX_Control(pDX, 1009, (CWnd*)((nint)page + 244));
        DDX_Control(pDX, 1174, (CWnd*)((nint)page + 324));
        DDX_Control(pDX, 1444, (CWnd*)((nint)page + 404));
        DDX_Control(pDX, 1196, (CWnd*)((nint)page + 484));
        DDX_Control(pDX, 1115, (CWnd*)((nint)page + 564));
        DDX_Control(pDX, 1182, (CWnd*)((nint)page + 644));
        DDX_Control(pDX, 1181, (CWnd*)((nint)page + 724));
        DDX_Control(pDX, 1282, (CWnd*)((nint)page + 804));
        DDX_Control(pDX, 1281, (CWnd*)((nint)page + 884));
        DDX_Control(pDX, 1176, (CWnd*)((nint)page + 964));
        DDX_Control(pDX, 1445, (CWnd*)((nint)page + 1044));
        DDX_Control(pDX, 1184, (CWnd*)((nint)page + 1124));
        DDX_Control(pDX, 1183, (CWnd*)((nint)page + 1204));
        DDX_Control(pDX, 1443, (CWnd*)((nint)page + 1284));
        DDX_Control(pDX, 1169, (CWnd*)((nint)page + 1364));
        DDX_Control(pDX, 1178, (CWnd*)((nint)page + 1444));
        DDX_Control(pDX, 1446, (CWnd*)((nint)page + 1524));
        DDX_Text(pDX, 1446, (ATL.g*)((nint)page + 1604));
        DDX_Text(pDX, 1178, (ATL.g*)((nint)page + 1608));
        DDX_Text(pDX, 1169, (ATL.g*)((nint)page + 1612));
        DDX_Text(pDX, 1443, (ATL.g*)((nint)page + 1616));
        DDX_Text(pDX, 1183, (ATL.g*)((nint)page + 1620));
        DDX_Text(pDX, 1184, (ATL.g*)((nint)page + 1624));
        DDX_Text(pDX, 1445, (ATL.g*)((nint)page + 1628));
        DDX_Text(pDX, 1176, (ATL.g*)((nint)page + 1632));
        DDX_Text(pDX, 1281, (ATL.g*)((nint)page + 1636));
        DDX_Text(pDX, 1282, (ATL.g*)((nint)page + 1640));
        DDX_Text(pDX, 1181, (ATL.g*)((nint)page + 1644));
        DDX_Text(pDX, 1182, (ATL.g*)((nint)page + 1648));
        DDX_Text(pDX, 1115, (ATL.g*)((nint)page + 1652));
        DDX_Text(pDX, 1196, (ATL.g*)((nint)page + 1656));
        DDX_Text(pDX, 1444, (ATL.g*)((nint)page + 1660));
        DDX_Text(pDX, 1174, (ATL.g*)((nint)page + 1664));
        DDX_Text(pDX, 1009, (ATL.g*)((nint)page + 1668));
        DDX_Text(pDX, 1172, (ATL.g*)((nint)page + 1672));
        DDX_Control(pDX, 1633, (CWnd*)((nint)page + 1676));
        DDX_Control(pDX, 1634, (CWnd*)((nint)page + 1756));
        DDX_Control(pDX, 1635, (CWnd*)((nint)page + 1836));
        DDX_Text(pDX, 1633, (ATL.g*)((nint)page + 1916));
        DDX_Text(pDX, 1634, (ATL.g*)((nint)page + 1920));
        DDX_Text(pDX, 1635, (ATL.g*)((nint)page + 1924));
    }
    /// <summary>
    /// Calls mpn with 1 and then sets the int at offset 160 to 1.
    /// </summary>
    public static unsafe void PrefsDatabaseTermsOnChange(CPrefsDatabaseTerms* page)
    {
        mpn((CPropertyPage*)page, 1);
        *(int*)((nint)page + 160) = 1;
    }
    /// <summary>
    /// Three check box values are stored as ints at 132, 136 and 140; control 1676 is bound both as
    /// a check box value and as a control.
    /// </summary>
    public static unsafe void PrefsGeneralDoDataExchange(CPrefsGeneral* page, CDataExchange* pDX)
    {
        DDX_Check(pDX, 1197, (int*)((nint)page + 132));
        DDX_Check(pDX, 1447, (int*)((nint)page + 136));
        DDX_Check(pDX, 1676, (int*)((nint)page + 140));
        DDX_Control(pDX, 1676, (CWnd*)((nint)page + 144));
        DDX_Control(pDX, 2009, (CWnd*)((nint)page + 224));
        DDX_Control(pDX, 2010, (CWnd*)((nint)page + 304));
    }
    /// <summary>
    /// Calls mpn with 1 and then clears the int at offset 384.
    /// </summary>
    public static unsafe void PrefsGeneralOnChange(CPrefsGeneral* page)
    {
        mpn((CPropertyPage*)page, 1);
        *(int*)((nint)page + 384) = 0;
    }
    public static unsafe void PrefsGeneralOnOptionClicked(CPrefsGeneral* page)
    {
        // Offset 252 is the window handle inside the control member bound at 224 (control 2009),
        // and message 240 is BM_GETCHECK, so the change handler runs only while that button is
        // checked.
        if (SendMessageA(*(int*)((nint)page + 252), 240u, 0u, 0) != 0)
        {
            PrefsGeneralOnChange(page);
        }
    }
    /// <summary>
    /// Binds five controls, 80 bytes apart from offset 168, and three strings for controls 1922 to
    /// 1924 at offsets 568, 572 and 576.
    /// </summary>
    public static unsafe void PrefsMSProjectLinkDoDataExchange(CPrefsMSProjectLink* page, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1940, (CWnd*)((nint)page + 168));
        DDX_Control(pDX, 1941, (CWnd*)((nint)page + 248));
        DDX_Control(pDX, 1922, (CWnd*)((nint)page + 328));
        DDX_Control(pDX, 1923, (CWnd*)((nint)page + 408));
        DDX_Control(pDX, 1924, (CWnd*)((nint)page + 488));
        DDX_Text(pDX, 1922, (ATL.g*)((nint)page + 568));
        DDX_Text(pDX, 1923, (ATL.g*)((nint)page + 572));
        DDX_Text(pDX, 1924, (ATL.g*)((nint)page + 576));
    }
    /// <summary>
    /// Calls mpn with 1 and then sets the int at offset 160 to 1; both option handlers below end
    /// here.
    /// </summary>
    public static unsafe void PrefsMSProjectLinkOnChange(CPrefsMSProjectLink* page)
    {
        mpn((CPropertyPage*)page, 1);
        *(int*)((nint)page + 160) = 1;
    }
    /// <summary>
    /// Stores 0 in the option value at offset 164 before marking the page changed;
    /// PrefsMSProjectLinkOnOptionOn stores 1 instead.
    /// </summary>
    public static unsafe void PrefsMSProjectLinkOnOptionOff(CPrefsMSProjectLink* page)
    {
        *(int*)((nint)page + 164) = 0;
        PrefsMSProjectLinkOnChange(page);
    }
    public static unsafe void PrefsMSProjectLinkOnOptionOn(CPrefsMSProjectLink* page)
    {
        *(int*)((nint)page + 164) = 1;
        PrefsMSProjectLinkOnChange(page);
    }
    /// <summary>
    /// Maps any nonzero result from mpt to 1 and zero to 0.
    /// </summary>
    public static unsafe int ProDocOnNewDocument(CProDoc* doc)
    {
        int result;
        if (mpt((CDocument*)doc) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    public static unsafe void ProDocSerialize(CProDoc* doc, CArchive* ar)
    {
    }
    /// <summary>
    /// The modified flag is the int at offset 68 of the document, which DocumentIsModified reads
    /// back unchanged.
    /// </summary>
    public static unsafe void DocumentSetModified(CDocument* doc, int bModified)
    {
        *(int*)((nint)doc + 68) = bModified;
    }
    public static unsafe int DocumentIsModified(CDocument* doc)
    {
        return *(int*)((nint)doc + 68);
    }
    /// <summary>
    /// Calls mpv first and returns its result unchanged, after sending mlt to the sheet with 0,
    /// 1024 and 0.
    /// </summary>
    public static unsafe int PropertySheetHelpOnInitDialog(CPropertySheetHelp* sheet)
    {
        int result = mpv((CPropertySheet*)sheet);
        mlt((CWnd*)sheet, 0u, 1024u, 0u);
        return result;
    }
    /// <summary>
    /// Runs kmz, kna and knb on the same object, in that order.
    /// </summary>
    public static unsafe void RegionalLoad(CRegional* regional)
    {
        kmz(regional);
        kna(regional);
        knb(regional);
    }
    /// <summary>
    /// Compares two OLE dates as points on one time line: the stored double holds whole days plus a
    /// fraction of a day, and for negative values that fraction counts forward, so it is mirrored
    /// around the day.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static unsafe bool DateIsBefore(ATL.COleDateTime* left, ATL.COleDateTime* date)
    {
        double rightValue;
        double leftValue = *(double*)left;
        double rightCeil, rightAdjusted, leftCeil, leftAdjusted;
        if (leftValue >= 0d)
        {
            leftAdjusted = leftValue;
        }
        else
        {
            leftCeil = ceil(leftValue);
            // For -1.25 the ceiling is -1 and the adjusted value is -1 - (-0.25) = -0.75, which
            // places it after -1.0 on the time line, as -1 + 0.25 should be.
            leftAdjusted = leftCeil - (leftValue - leftCeil);
        }
        rightValue = *(double*)date;
        if (rightValue >= 0d)
        {
            rightAdjusted = rightValue;
        }
        else
        {
            rightCeil = ceil(rightValue);
            rightAdjusted = rightCeil - (rightValue - rightCeil);
        }
        int result;
        if (leftAdjusted < rightAdjusted)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }
    /// <summary>
    /// Filters keystrokes for the regional edit control: only digits, the separator chosen by the
    /// mode, and the sign character stored at offset 86 are let through, and each of the last two
    /// only once; all other messages go on to mgu.
    /// </summary>
    public static unsafe int RegionalEditPreTranslateMessage(CRegionalEdit* edit, tagMSG* pMsg)
    {
        sbyte separator = default;
        bool isTrue = true;
        sbyte key;
        uint message;
        int reject = 0;
        // Mode 0 uses the separator byte at 84 and mode 1 the byte at 85; any other mode leaves
        // the separator at zero.
        int mode = *(int*)((nint)edit + 80);
        if (mode == 0)
        {
            separator = *(sbyte*)((nint)edit + 84);
        }
        else if (mode == 1)
        {
            separator = *(sbyte*)((nint)edit + 85);
        }
        bool hasSign;
        bool hasSeparator = knu(edit, separator);
        hasSign = knv(edit, *(sbyte*)((nint)edit + 86));
        message = (uint)(*(int*)((nint)pMsg + 4));
        switch (message)
        {
        // 256 is WM_KEYDOWN: pressing Backspace (8) sets the byte at 104 and Delete (46) sets the
        // byte at 105; WM_KEYUP (257) below clears them again.
        case 256:
            if (*(int*)((nint)pMsg + 8) == 8)
            {
                *(sbyte*)((nint)edit + 104) = 1;
            }
            if (*(int*)((nint)pMsg + 8) != 46)
            {
                break;
            }
            *(sbyte*)((nint)edit + 105) = 1;
            break;
        case 257:
            if (*(int*)((nint)pMsg + 8) == 8)
            {
                *(sbyte*)((nint)edit + 104) = 0;
            }
            if (*(int*)((nint)pMsg + 8) != 46)
            {
                break;
            }
            *(sbyte*)((nint)edit + 105) = 0;
            break;
        default:
            // 258 is WM_CHAR, which carries the typed character in the low byte of wParam.
            if (message == 258u)
            {
                key = (sbyte)(*(int*)((nint)pMsg + 8));
                switch (key)
                {
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    break;
                default:
                    // A non-digit passes here only if it is the separator or the sign character.
                    if (key != separator && key != *(sbyte*)((nint)edit + 86))
                    {
                        reject = 1;
                    }
                    break;
                }
                // Even an allowed separator or sign is refused when knu or knv, respectively,
                // returned true for it.
                if (hasSeparator == isTrue && key == separator || hasSign == isTrue && key == *(sbyte*)((nint)edit + 86))
                {
                    reject = 1;
                }
                // While Backspace or Delete is held the refusal is ignored; otherwise returning 1
                // consumes the character so it never reaches the edit.
                if (*(byte*)((nint)edit + 104) != 1 && *(byte*)((nint)edit + 105) != 1 && reject == 1)
                {
                    return 1;
                }
            }
            break;
        }
        return mgu((CWnd*)edit, pMsg);
    }
    /// <summary>
    /// Returns -1 if mfb reports -1; otherwise sends EM_LIMITTEXT (197) to the edit's window handle
    /// at offset 28, capping input at 15 characters, and returns 0.
    /// </summary>
    public static unsafe int RegionalEditOnCreate(CRegionalEdit* edit, tagCREATESTRUCTA* lpCreateStruct)
    {
        if (mfb((CWnd*)edit) == -1)
        {
            return -1;
        }
        SendMessageA(*(int*)((nint)edit + 28), 197u, 15u, 0);
        return 0;
    }
    public static unsafe void DestroyList1(le* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe void DestroyList2(lg* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe void DestroyList3(lh* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe void DestroyList4(li* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe CRAXDRT.IReport* ReportPointerGet(hm* pointer)
    {
        return (CRAXDRT.IReport*)*(int*)pointer;
    }
    /// <summary>
    /// Unlike ReportPointerGet, a null interface here raises E_POINTER through _com_issue_error
    /// instead of being returned.
    /// </summary>
    public static unsafe CRAXDRT.IReport* ReportPointerDereference(hm* pointer)
    {
        if (*(int*)pointer == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (CRAXDRT.IReport*)*(int*)pointer;
    }
    /// <summary>
    /// Raises E_POINTER when the stored interface is null; otherwise returns it.
    /// </summary>
    public static unsafe CRAXDRT.IApplication* ApplicationPointerDereference(ll* pointer)
    {
        if (*(int*)pointer == 0)
        {
            _com_issue_error(-2147467261);
        }
        return (CRAXDRT.IApplication*)*(int*)pointer;
    }
    /// <summary>
    /// Returns the start of the character buffer at offset 4 that the other path functions read and
    /// write.
    /// </summary>
    public static unsafe sbyte* PathGetString(PRIVOTIA.CPath* path)
    {
        return (sbyte*)((nint)path + 4);
    }
    public static unsafe void ReportViewerUpdate(CCrv_report_viewer* viewer)
    {
        mkt((CWnd*)viewer, 265, 1, 0, 0, 0);
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _variant_t* CreateVariant(_variant_t* variant, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)variant);
        int hr = VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return variant;
    }
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe _variant_t* CreateVariant(_variant_t* variant, double dblSrc, ushort vtSrc)
    {
        if (vtSrc != 5 && vtSrc != 7)
        {
            _com_issue_error(-2147024809);
        }
        if (vtSrc == 7)
        {
            *(short*)variant = 7;
        }
        else
        {
            *(short*)variant = 5;
        }
        *(double*)((nint)variant + 8) = dblSrc;
        return variant;
    }
    /// <summary>
    /// Walks the list whose head is at offset 20, calls gjf on and deletes each nonzero element
    /// stored at node offset 8, then passes the list object at offset 16 to mgn.
    /// </summary>
    public static unsafe void RowValueClear(CRowValue* row)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)row + 20);
        if (position != null)
        {
            do
            {
                __POSITION* current = position;
                // The next link is read before the element is released, so the walk does not
                // depend on the deleted object.
                position = (__POSITION*)*(int*)position;
                int value = *(int*)((nint)current + 8);
                if (value != 0)
                {
                    gjf(value);
                    delete(value);
                }
            }
            while (position != null);
        }
        mgn((CPtrList*)((nint)row + 16));
    }
    public static unsafe void DestroyList5(me* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe void DestroyList6(mf* list)
    {
        mfx((CPtrList*)list);
    }
    public static unsafe void AssignmentTreeOnDraw(CTVAssignment* tree, CDC* pDC)
    {
    }
    public static unsafe int AssignmentTreeCreate(CTVAssignment* tree, sbyte* lpszClassName, sbyte* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext)
    {
        // Adds style bits 39, that is TVS_HASBUTTONS, TVS_HASLINES, TVS_LINESATROOT and
        // TVS_SHOWSELALWAYS, to whatever style the caller asks for.
        return mih((CWnd*)tree, lpszClassName, lpszWindowName, dwStyle | 39u, rect, pParentWnd, nID, pContext);
    }
    /// <summary>
    /// The tree keeps three lists of SAssInfo entries, for employees (head at 156), groups (184)
    /// and tasks (212); each entry holds the project ID at 0, the employee ID at 8, the group ID at
    /// 16, a second group ID at 24, the task ID at 32 and the tree item at 40.
    /// </summary>
    public static unsafe _TREEITEM* AssignmentTreeFindEmployee(CTVAssignment* tree, long qwProjectID, long qwEmployeeID)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 156);
        while (position != null)
        {
            __POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            SAssInfo* info = (SAssInfo*)*(int*)((nint)current + 8);
            // Returns the tree item of the first entry that matches both project and employee, or
            // null when none matches.
            if (*(long*)info == qwProjectID && *(long*)((nint)info + 8) == qwEmployeeID)
            {
                return *(_TREEITEM**)((nint)info + 40);
            }
        }
        return null;
    }
    public static unsafe _TREEITEM* AssignmentTreeFindGroup(CTVAssignment* tree, long qwGroupID, long qwProjectID, long qwEmployeeID)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 184);
        while (position != null)
        {
            __POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            SAssInfo* info = (SAssInfo*)*(int*)((nint)current + 8);
            // A group entry must match the group, employee and project IDs; the first match wins.
            if (*(long*)((nint)info + 16) == qwGroupID && *(long*)((nint)info + 8) == qwEmployeeID && *(long*)info == qwProjectID)
            {
                return *(_TREEITEM**)((nint)info + 40);
            }
        }
        return null;
    }
    public static unsafe _TREEITEM* AssignmentTreeFindTask(CTVAssignment* tree, long iTaskID, long iProjectID, long iEmployeeID)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 212);
        while (position != null)
        {
            __POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            SAssInfo* info = (SAssInfo*)*(int*)((nint)current + 8);
            // A task entry must match the task, project and employee IDs; null means no such node
            // is recorded.
            if (*(long*)((nint)info + 32) == iTaskID && *(long*)info == iProjectID && *(long*)((nint)info + 8) == iEmployeeID)
            {
                return *(_TREEITEM**)((nint)info + 40);
            }
        }
        return null;
    }
    public static unsafe int AssignmentTreeOnRefresh(CTVAssignment* tree, uint wParam, int lParam)
    {
        ktb(tree);
        return 1;
    }
    /// <summary>
    /// Sends TVM_DELETEITEM (4353) for the given item and returns 1 whatever the control replies.
    /// </summary>
    public static unsafe int AssignmentTreeDeleteItem(CTVAssignment* tree, _TREEITEM* hTopItem)
    {
        SendMessageA(*(int*)((nint)tree + 28), 4353u, 0u, hTopItem);
        return 1;
    }
    /// <summary>
    /// Drops the first employee entry for this project and employee, then every group and task
    /// entry for the same pair, deleting each SAssInfo before its list node is removed.
    /// </summary>
    public static unsafe int AssignmentTreeRemoveEmployee(CTVAssignment* tree, long qwEmployeeID, long qwProjectID)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 156);
        int taskIndex, groupIndex;
        SAssInfo* taskInfo, groupInfo;
        while (position != null)
        {
            SAssInfo* info = (SAssInfo*)*(int*)((nint)position + 8);
            if (*(long*)((nint)info + 8) == qwEmployeeID && *(long*)info == qwProjectID)
            {
                delete((void*)info);
                mli((CPtrList*)((nint)tree + 152), position);
                break;
            }
            position = (__POSITION*)*(int*)position;
        }
        groupIndex = 0;
        if (0 < *(int*)((nint)tree + 192))
        {
            do
            {
                position = mgq((CPtrList*)((nint)tree + 180), groupIndex);
                groupInfo = (SAssInfo*)*(int*)((nint)position + 8);
                if (*(long*)((nint)groupInfo + 8) == qwEmployeeID && *(long*)groupInfo == qwProjectID)
                {
                    delete((void*)groupInfo);
                    mli((CPtrList*)((nint)tree + 180), position);
                    // Stepping the index back one after a removal makes the loop test the element
                    // that moved into this slot; the count at 192 is read again on every pass.
                    groupIndex = groupIndex - 1;
                }
                groupIndex = groupIndex + 1;
            }
            while (groupIndex < *(int*)((nint)tree + 192));
        }
        taskIndex = 0;
        if (0 < *(int*)((nint)tree + 220))
        {
            do
            {
                position = mgq((CPtrList*)((nint)tree + 208), taskIndex);
                taskInfo = (SAssInfo*)*(int*)((nint)position + 8);
                if (*(long*)((nint)taskInfo + 8) == qwEmployeeID && *(long*)taskInfo == qwProjectID)
                {
                    delete((void*)taskInfo);
                    mli((CPtrList*)((nint)tree + 208), position);
                    taskIndex = taskIndex - 1;
                }
                taskIndex = taskIndex + 1;
            }
            while (taskIndex < *(int*)((nint)tree + 220));
        }
        return 1;
    }
    /// <summary>
    /// Removes nested groups and their tasks before the group's own tasks and finally the matching
    /// group entries.
    /// </summary>
    public static unsafe int AssignmentTreeRemoveGroup(CTVAssignment* tree, long qwGroupID, long qwProjectID, long qwEmployeeID)
    {
        AssignmentTreeRemoveSubgroups(tree, qwGroupID, qwProjectID, qwEmployeeID);
        AssignmentTreeRemoveGroupTasks(tree, qwGroupID, qwProjectID, qwEmployeeID);
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 184);
        if (position != null)
        {
            do
            {
                SAssInfo* info;
                __POSITION* removePosition = position;
                __POSITION* current = position;
                // The next position is saved before the current node may be removed, so the walk
                // survives the removal.
                position = (__POSITION*)*(int*)position;
                info = (SAssInfo*)*(int*)((nint)current + 8);
                if (*(long*)((nint)info + 16) == qwGroupID && *(long*)info == qwProjectID && *(long*)((nint)info + 8) == qwEmployeeID)
                {
                    delete((void*)info);
                    mli((CPtrList*)((nint)tree + 180), removePosition);
                }
            }
            while (position != null);
        }
        return 1;
    }
    /// <summary>
    /// Removes each group entry whose field at 24 equals qwGroupID for this project and employee,
    /// first removing, by recursion, that entry's own child groups (keyed by its field at 16) and
    /// their tasks; returns 1 if anything was removed, otherwise 0.
    /// </summary>
    public static unsafe int AssignmentTreeRemoveSubgroups(CTVAssignment* tree, long qwGroupID, long qwProjectID, long qwEmployeeID)
    {
        SAssInfo* info;
        int index;
        __POSITION* position;
        int removed = 0;
        index = 0;
        if (0 < *(int*)((nint)tree + 192))
        {
            do
            {
                position = mgq((CPtrList*)((nint)tree + 180), index);
                info = (SAssInfo*)*(int*)((nint)position + 8);
                if (*(long*)((nint)info + 8) == qwEmployeeID && *(long*)info == qwProjectID && *(long*)((nint)info + 24) == qwGroupID)
                {
                    removed = 1;
                    AssignmentTreeRemoveSubgroups(tree, *(long*)((nint)info + 16), qwProjectID, qwEmployeeID);
                    AssignmentTreeRemoveGroupTasks(tree, *(long*)((nint)info + 16), qwProjectID, qwEmployeeID);
                    delete((void*)info);
                    mli((CPtrList*)((nint)tree + 180), position);
                    index = index - 1;
                }
                index = index + 1;
            }
            while (index < *(int*)((nint)tree + 192));
        }
        return removed;
    }
    /// <summary>
    /// Removes at most one task entry, the first that matches, and returns 1; returns 0 if nothing
    /// matched.
    /// </summary>
    public static unsafe int AssignmentTreeRemoveTask(CTVAssignment* tree, long qwTaskID, long qwProjectID, long qwEmployeeID)
    {
        __POSITION* position = (__POSITION*)*(int*)((nint)tree + 212);
        while (position != null)
        {
            SAssInfo* info = (SAssInfo*)*(int*)((nint)position + 8);
            if (*(long*)((nint)info + 32) == qwTaskID && *(long*)info == qwProjectID && *(long*)((nint)info + 8) == qwEmployeeID)
            {
                delete((void*)info);
                mli((CPtrList*)((nint)tree + 208), position);
                return 1;
            }
            position = (__POSITION*)*(int*)position;
        }
        return 0;
    }
    /// <summary>
    /// Removes all task entries of the group for this project and employee, stepping the index back
    /// after each removal so no neighbour is skipped.
    /// </summary>
    public static unsafe int AssignmentTreeRemoveGroupTasks(CTVAssignment* tree, long qwGroupID, long qwProjectID, long qwEmployeeID)
    {
        int index = 0;
        if (0 < *(int*)((nint)tree + 220))
        {
            do
            {
                SAssInfo* info;
                __POSITION* position = mgq((CPtrList*)((nint)tree + 208), index);
                info = (SAssInfo*)*(int*)((nint)position + 8);
                if (*(long*)((nint)info + 16) == qwGroupID && *(long*)info == qwProjectID && *(long*)((nint)info + 8) == qwEmployeeID)
                {
                    delete((void*)info);
                    mli((CPtrList*)((nint)tree + 208), position);
                    index = index - 1;
                }
                index = index + 1;
            }
            while (index < *(int*)((nint)tree + 220));
        }
        return 1;
    }
    /// <summary>
    /// While the int at 292 is nonzero, moves the drop highlight to the item under the cursor when
    /// it differs from the item stored at 296 and is not null; the base handler gla runs in every
    /// case.
    /// </summary>
    public static unsafe void AssignmentTreeOnMouseMove(CTVAssignment* tree, uint nFlags, CPoint point)
    {
        if (*(int*)((nint)tree + 292) != 0)
        {
            _TREEITEM* hitItem = mil((CTreeCtrl*)tree, point, 0);
            hbx(point);
            if (!(*(int*)((nint)tree + 296) == (nint)hitItem) && hitItem != null)
            {
                // The drag image is hidden while TVM_SELECTITEM with TVGN_DROPHILITE (4363, 8)
                // first clears and then sets the highlight, and shown again afterwards.
                ImageList_DragShowNolock(0);
                SendMessageA(*(int*)((nint)tree + 28), 4363u, 8u, 0);
                SendMessageA(*(int*)((nint)tree + 28), 4363u, 8u, hitItem);
                ImageList_DragShowNolock(1);
                *(int*)((nint)tree + 296) = (int)hitItem;
            }
        }
        gla((CWnd*)tree, nFlags, point);
    }
}
