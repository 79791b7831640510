/*
 * Holds the Arabic interface texts and looks them up by a key built from the current language, a
 * form or class name and a numeric text id. The static constructor runs first and calls
 * InitFormsText, which fills the shared static dictionary once per application domain. After that,
 * ArabizingFormText only reads from it. The lookup never throws: a missing key or a failed fill is
 * logged and turns into an empty string. Callers therefore get text for keys present in the table
 * and "" for everything else.
 */
using System;
using System.Collections.Generic;

namespace TickerLive.Code.FormsArabization
{
    /// <summary>
    /// Every member that does real work is static, so the shared dictionary is the only state and
    /// all callers in the assembly see the same table.
    /// </summary>
    class ArabiDic
    {
        /// <summary>
        /// Maps keys of the form language_form_id to display text. It is filled only by
        /// InitFormsText, but it is internal and not readonly, so other code in the assembly can
        /// replace it or change its entries. It uses the default string comparer, so keys match
        /// case-sensitively: "Arabic_AddInd_1" would not find "arabic_AddInd_1".
        /// </summary>
        internal static Dictionary<string, string> dicList;
        /// <summary>
        /// This empty instance constructor gives an instance nothing of its own. Creating one still
        /// triggers the static constructor first if it has not run yet.
        /// </summary>
        public ArabiDic()
        {
        }

        /// <summary>
        /// Returns the text stored under the key built from the language setting, frm and textID,
        /// or "" if the lookup fails. The empty string is the only failure signal, so a caller
        /// cannot tell a missing key from a fill error without checking the log.
        /// </summary>
        internal static string ArabizingFormText(string frm, int textID)
        {
            // The indexer throws KeyNotFoundException for an unknown key, and a
            // NullReferenceException would follow if dicList were null. This try turns both into a
            // logged error instead of an exception for the caller.
            try
            {
                // Key layout: language string, underscore, frm, underscore, textID as converted by
                // ConversionUtils. For example, with the language string "arabic", frm "AddInd"
                // and an id that converts to "3", the key is "arabic_AddInd_3", which finds the
                // entry added in InitFormsText for that key. Concatenating a null language string
                // or frm yields an empty segment rather than an error. Because every stored key
                // begins with "arabic_", any other language string misses here and ends in the
                // fallback below.
                return dicList[Common.GlobalFlags.ApplicationLanguageString + "_" + frm + "_" + Common.ConversionUtils.ToString(textID)];
            }
            catch(Exception ex)
            {
                // Every miss is logged as an error, including ordinary lookups for ids that have
                // no entry. A caller that loops over many absent ids will produce one log entry
                // per call.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only after a caught exception. The empty string lets callers assign the
            // result straight to a control's text without a null check.
            return "";
        }


        /// <summary>
        /// Runs once, before the first use of any static member or the first instance. If an
        /// exception escaped a static constructor, every later use of the class would fail with
        /// TypeInitializationException. Catching here keeps the class usable, although the table
        /// may then be partly filled.
        /// </summary>
        static ArabiDic()
        {
            try
            {
                // Must finish before ArabizingFormText can find anything. The runtime guarantees
                // this ordering by running the static constructor before the first static access.
                InitFormsText();
            }
            catch (Exception ex)
            {
                // InitFormsText already catches its own exceptions, so this handler only sees
                // errors raised outside that method's try block.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        
        #region FormsText
        // Arabe 
        private static void InitFormsText()
        {
            // Each entry is added with Add, which throws ArgumentException if a key is already
            // present. That throw jumps to the catch at the end of the method, so every entry
            // listed after the failing line is left out. Lookups for those keys then return "".
            // Adding a new entry therefore needs a key not used anywhere else in this method.
            try
            {
                // A new dictionary is assigned before any Add call. Even if a later Add fails,
                // dicList is never null and lookups fail per key rather than all at once.
                dicList = new Dictionary<string, string>();
                // The key prefix after the language is the frm argument callers pass, such as
                // AddInd. The suffix is the textID, so this group answers ids 1 to 4 for that
                // form.
                dicList.Add("arabic_AddInd_1", "التحليل الفني");
                dicList.Add("arabic_AddInd_2", "الاتجاه");
                dicList.Add("arabic_AddInd_3", "الحساب");
                dicList.Add("arabic_AddInd_4", "المؤشر");
                // These Annotation ids 38 to 44 are added here, ahead of the ApplicationDetection
                // group. The rest of the group, ids 1 to 37, comes further down. Insertion order
                // does not affect lookups, so the groups can be split or reordered freely.
                dicList.Add("arabic_Classes_Annotation_38", "عموديت خيط");
                dicList.Add("arabic_Classes_Annotation_39", "عرض خيط");
                dicList.Add("arabic_Classes_Annotation_40", "أفقي خيط");
                dicList.Add("arabic_Classes_Annotation_41", "نقسة خيط");
                dicList.Add("arabic_Classes_Annotation_42", "لون خيط");
                dicList.Add("arabic_Classes_Annotation_43", "لون خلفية الخيط");
                dicList.Add("arabic_Classes_Annotation_44", "نمط الخيط");
                // This group covers ids 24 to 100 with no gaps, so an id below 24 for this form
                // returns "".
                dicList.Add("arabic_Classes_ApplicationDetection_24", "تحقق من الترخيص");
                dicList.Add("arabic_Classes_ApplicationDetection_25", "شام العملة");
                dicList.Add("arabic_Classes_ApplicationDetection_26", "التعديل التجريبي");
                dicList.Add("arabic_Classes_ApplicationDetection_27", "تحديث الغارق، أكمل التنزيل");
                dicList.Add("arabic_Classes_ApplicationDetection_28", "الغارق عرض الأخبار");
                dicList.Add("arabic_Classes_ApplicationDetection_29", "تحديث الغارق كامل عرض الأخبار");
                dicList.Add("arabic_Classes_ApplicationDetection_30", "تحميل مؤشرات لعرض الأخبار الكاملة");
                dicList.Add("arabic_Classes_ApplicationDetection_31", "تحديث الغارق النشط");
                dicList.Add("arabic_Classes_ApplicationDetection_32", "تم إلغاؤه أنت قمت بالفعل بتجديد قائمتك");
                dicList.Add("arabic_Classes_ApplicationDetection_33", "يرجى تجديد قائمتك من أجل الحصول على مزيا عرض الأخبار الغارق");
                dicList.Add("arabic_Classes_ApplicationDetection_34", "يرجى تجديد قائمتك من اجل الحصول على مزيا الخدمة الفاخرة ولتحميل مؤشرات خدمة الأخبار الغارق");
                dicList.Add("arabic_Classes_ApplicationDetection_35", "تم إلغاؤه قائمة أمتيازك منتهية");
                dicList.Add("arabic_Classes_ApplicationDetection_36", "شكراً لقد تمت ترقية قائمتك لتصبح الخدمة الغارق عرض الأخبار الفاخرةجول في العالم");
                dicList.Add("arabic_Classes_ApplicationDetection_37", "تم إلغاؤه لا يمكنك تنفيذ الخدمة الغارق عرض الأخبار الفاخرةجول في العالم اثناء تحميل التحضيرات في الخلفية.");
                dicList.Add("arabic_Classes_ApplicationDetection_38", "اسم المستخدم او العملة خاطئين, يرجى التأكد من صحة تسجيلك وحاول مرة أخرى. ");
                dicList.Add("arabic_Classes_ApplicationDetection_39", "لقد تم تعطيل لائحة عملة الخاصة بكم.");
                dicList.Add("arabic_Classes_ApplicationDetection_40", "لقد تم منع إستخدام العملة الخاصة بكم.");
                dicList.Add("arabic_Classes_ApplicationDetection_41", "لقد تم وقف العملة الخاصة بكم.");
                dicList.Add("arabic_Classes_ApplicationDetection_42", "جاري معالجة العملة الخاصة بكم. الرجاء المحاولة بعد بضع دقائق. إذا امتدت لساعة يرجى الإتصال بنا.");
                dicList.Add("arabic_Classes_ApplicationDetection_43", "لقد تم تجديد العملة الخاصة بكم. فضلاً جرب مرةً اخرى");
                dicList.Add("arabic_Classes_ApplicationDetection_44", "لم تفعل العملة الخاصة بكم لعرض شاشة.");
                dicList.Add("arabic_Classes_ApplicationDetection_45", "هيرالد غير متوفر حاليا. الرجاء المحاولة لاحقا.");
                dicList.Add("arabic_Classes_ApplicationDetection_46", "المدى تمديد أكثر من 30 شهرا من أجل عرض الزمنية المختارة");
                dicList.Add("arabic_Classes_ApplicationDetection_47", "تم إلغاؤه بعد اليوم للحصول على مزيا الخدمات التغييرية يمكنكم التفضل تحميل ");
                dicList.Add("arabic_Classes_ApplicationDetection_48", "الكل المؤشرات");
                dicList.Add("arabic_Classes_ApplicationDetection_49", "كل الاشياء");
                dicList.Add("arabic_Classes_ApplicationDetection_50", "المعانى والنظافة");
                dicList.Add("arabic_Classes_ApplicationDetection_51", "صافي");
                dicList.Add("arabic_Classes_ApplicationDetection_52", "%اذهب الى الموقع وحدث معلومات عملة");
                dicList.Add("arabic_Classes_ApplicationDetection_53", " شاشة. يرجى تجديد العملة الخاصة بكم. ");
                // Values are returned exactly as stored, including leading spaces and the carriage
                // return embedded in this one. Any trimming or line-break handling is up to the
                // control that displays them.
                dicList.Add("arabic_Classes_ApplicationDetection_54", "يمكنك عرض 10 شاشات في الوقت الواحد مع العملة التجريبية.  ترقية عملتك لعرض المزيد من الشاشات .\rيرجى زيارة  CalsaNor.com  لتظل على إطلاع بأحدث ما وصلت اليه تقنية الرسوم البيانية");
                // This value holds a carriage return and line feed pair on each of two lines, so
                // it shows up as several lines in a multi-line control.
                dicList.Add("arabic_Classes_ApplicationDetection_55", "لقد وصلت للحد الأقصى لعدد العروض المحددة لمستخدمك\r\n \r\n،يرجى زيارة موقع  CalsaNor.com لتحديث حالة المستخدم");
                dicList.Add("arabic_Classes_ApplicationDetection_56", "المواقف الفنية");
                dicList.Add("arabic_Classes_ApplicationDetection_57", "مشغل المصباح");
                dicList.Add("arabic_Classes_ApplicationDetection_58", "لا الغارق البيانات");
                dicList.Add("arabic_Classes_ApplicationDetection_59", "الغارق التحديث عقد التحقق");
                dicList.Add("arabic_Classes_ApplicationDetection_60", "الغارق التحديث عملية الاسترجاع");
                dicList.Add("arabic_Classes_ApplicationDetection_61", "جاري التحقق ...");
                dicList.Add("arabic_Classes_ApplicationDetection_62", "يرجى الانتظار");
                dicList.Add("arabic_Classes_ApplicationDetection_63", "توفير الاسم");
                dicList.Add("arabic_Classes_ApplicationDetection_64", "االدخول");
                dicList.Add("arabic_Classes_ApplicationDetection_65", "رمز");
                dicList.Add("arabic_Classes_ApplicationDetection_66", "وصىف");
                dicList.Add("arabic_Classes_ApplicationDetection_67", "قَطاع");
                dicList.Add("arabic_Classes_ApplicationDetection_68", "تم مصادقة رمز علامة / مؤشر");
                dicList.Add("arabic_Classes_ApplicationDetection_69", "صفقات");
                dicList.Add("arabic_Classes_ApplicationDetection_70", "كل عام");
                dicList.Add("arabic_Classes_ApplicationDetection_71", "حجم");
                dicList.Add("arabic_Classes_ApplicationDetection_72", "حجم الخام؛");
                dicList.Add("arabic_Classes_ApplicationDetection_73", " خام");
                dicList.Add("arabic_Classes_ApplicationDetection_74", " النسبة المناسبة");
                dicList.Add("arabic_Classes_ApplicationDetection_75", " انهيار");
                dicList.Add("arabic_Classes_ApplicationDetection_76", " زخم علمي 1");
                dicList.Add("arabic_Classes_ApplicationDetection_77", " زخم علمي 2");
                dicList.Add("arabic_Classes_ApplicationDetection_78", " التحليل الفني");
                dicList.Add("arabic_Classes_ApplicationDetection_79", "حد أدنى");
                dicList.Add("arabic_Classes_ApplicationDetection_80", "الحد الأقصى");
                dicList.Add("arabic_Classes_ApplicationDetection_81", "سرعة");
                dicList.Add("arabic_Classes_ApplicationDetection_82", "كمية الحركة");
                dicList.Add("arabic_Classes_ApplicationDetection_83", " تحليل الحجم 1");
                dicList.Add("arabic_Classes_ApplicationDetection_84", " تحليل الحجم 2");
                dicList.Add("arabic_Classes_ApplicationDetection_85", " تحليل الحجم 3");
                dicList.Add("arabic_Classes_ApplicationDetection_86", " اتجاه الحجم");
                dicList.Add("arabic_Classes_ApplicationDetection_87", " المرجح VMA 21 حجم");
                dicList.Add("arabic_Classes_ApplicationDetection_88", " المرجح الحجم MPT");
                dicList.Add("arabic_Classes_ApplicationDetection_89", " VPT الحجم المرجح");
                dicList.Add("arabic_Classes_ApplicationDetection_90", " حجم تراكم / توزيع الخط");
                dicList.Add("arabic_Classes_ApplicationDetection_91", " VR حجم المضاعف");
                dicList.Add("arabic_Classes_ApplicationDetection_92", "تأكد من التحديث");
                dicList.Add("arabic_Classes_ApplicationDetection_93", "تحديث");
                dicList.Add("arabic_Classes_ApplicationDetection_94", "التحديث تم تنزيله 99٪");
                dicList.Add("arabic_Classes_ApplicationDetection_95", "التحديث تم تنزيله %90 الاخير");
                dicList.Add("arabic_Classes_ApplicationDetection_96", "خطأ في تحميل وثائق التدريب");
                dicList.Add("arabic_Classes_ApplicationDetection_97", "لا حدد العملة ، لا توجد وثائق التدريب لأعرتضها");
                dicList.Add("arabic_Classes_ApplicationDetection_98", "جاري تحميل المزيد من الوثائق التجارية");
                dicList.Add("arabic_Classes_ApplicationDetection_99", "ترقية العملة تطوير الأموال الخاصة بك.");
                dicList.Add("arabic_Classes_ApplicationDetection_100", "ترقية العملة لعرض مخطط الصورة المتحركة");

                // Annotation ids 1 to 37 continue the group begun earlier. Together the two runs
                // cover ids 1 to 44 under the same form name.
                dicList.Add("arabic_Classes_Annotation_1", "التعليق");
                dicList.Add("arabic_Classes_Annotation_2", "راجع موقع الخيط");
                dicList.Add("arabic_Classes_Annotation_3", "تحرير الخيط");
                dicList.Add("arabic_Classes_Annotation_4", "حذف الخيط");
                dicList.Add("arabic_Classes_Annotation_5", "نمط الخيط");
                dicList.Add("arabic_Classes_Annotation_6", "لون الخيط");
                dicList.Add("arabic_Classes_Annotation_7", "لون الخلفية");
                dicList.Add("arabic_Classes_Annotation_8", "مرجع الموقع");
                dicList.Add("arabic_Classes_Annotation_9", "المنصب النظيف");
                dicList.Add("arabic_Classes_Annotation_10", "عمود التعليق");
                dicList.Add("arabic_Classes_Annotation_11", "انتقل");
                dicList.Add("arabic_Classes_Annotation_12", "موقف مفتوح");
                // The spacing before the semicolon has no effect; this is an ordinary Add like the
                // others.
                dicList.Add("arabic_Classes_Annotation_13", "دعم") ;
                dicList.Add("arabic_Classes_Annotation_14", " المقاومة");
                dicList.Add("arabic_Classes_Annotation_15", "خط الدعم");
                dicList.Add("arabic_Classes_Annotation_16", "مقاومة الخط");
                dicList.Add("arabic_Classes_Annotation_17", "التعليق");
                dicList.Add("arabic_Classes_Annotation_18", "تحريك نقطة");
                dicList.Add("arabic_Classes_Annotation_19", "مكان شاغر");
                dicList.Add("arabic_Classes_Annotation_20", "حذف الملاحظة ؟");
                dicList.Add("arabic_Classes_Annotation_21", "النص الفارغ");
                dicList.Add("arabic_Classes_Annotation_22", "الدائرة");
                dicList.Add("arabic_Classes_Annotation_23", "الماسة");
                dicList.Add("arabic_Classes_Annotation_24", "السداسي");
                dicList.Add("arabic_Classes_Annotation_25", "قطع مكافئ");
                dicList.Add("arabic_Classes_Annotation_26", "مثلث");
                dicList.Add("arabic_Classes_Annotation_27", "أزرق فاتح أو غامق");
                dicList.Add("arabic_Classes_Annotation_28", "أزرق فاتح");
                dicList.Add("arabic_Classes_Annotation_29", "نقطة");
                dicList.Add("arabic_Classes_Annotation_30", "شريط");
                dicList.Add("arabic_Classes_Annotation_31", "قبو");
                dicList.Add("arabic_Classes_Annotation_32", "أيمن");
                dicList.Add("arabic_Classes_Annotation_33", "وسط");
                dicList.Add("arabic_Classes_Annotation_34", "ايسر");
                dicList.Add("arabic_Classes_Annotation_35", "تكبير حجم النص");
                dicList.Add("arabic_Classes_Annotation_36", "تصغير حجم النص");
                dicList.Add("arabic_Classes_Annotation_37", "الأساليب");

                // The ArabicText ids are not contiguous: several ranges, such as 22 to 36, 41 to
                // 43 and 99 to 102, have no entry. A lookup for such an id logs an error and
                // returns "".
                dicList.Add("arabic_Classes_ArabicText_1", " لا يوجد مؤشر متاح = ما عدا هذا الايزار");
                dicList.Add("arabic_Classes_ArabicText_2", "هذا المؤشر غير متاح على قوائم المستخدم");
                dicList.Add("arabic_Classes_ArabicText_3", "خطأ");
                dicList.Add("arabic_Classes_ArabicText_4", "تحويل العملة");
                dicList.Add("arabic_Classes_ArabicText_5", "شخص");
                dicList.Add("arabic_Classes_ArabicText_6", "يجب عليك تسجيل الدخول مع اسم المستخدم وكلمة المرور");
                dicList.Add("arabic_Classes_ArabicText_7", "فشل في الاتصال");
                dicList.Add("arabic_Classes_ArabicText_8", "الحد الأقصى لعدد معرض العملة محدودة إلى");
                dicList.Add("arabic_Classes_ArabicText_9", "لعملتك بعد تطوير أو تجديد القائمة, يرجى تسجيل الدخول لتحديث معلومات العملة");
                dicList.Add("arabic_Classes_ArabicText_10", "لا يوجد لديك لتلك العملة أي شاشة مفتوحة لتحميلها");
                dicList.Add("arabic_Classes_ArabicText_11", "يجب عليك تحديد عملة أولاً");

                // The verbatim escapes put a backslash and an apostrophe on each side of the {0}
                // placeholder. The lookup returns the placeholder unfilled, so substituting a
                // value is up to whoever formats the result.
                dicList.Add("arabic_Classes_ArabicText_12", "لا يمكن حل أسم مضيف \\\'{0}\\\'.");
                dicList.Add("arabic_Classes_ArabicText_13", "لا يمكن اعادة تشغيل ملف البرنامج سيتم الغاء عملية تحديث البرنامج");
                dicList.Add("arabic_Classes_ArabicText_14", "التحديث الملف غير صالح");
                dicList.Add("arabic_Classes_ArabicText_15", "تحديث");
                dicList.Add("arabic_Classes_ArabicText_16", "خطأ غير معروف. يرجى ارسال ملفات سجل الخطأ هذه للغارق الفني الدعم. الدعم سيكون مفرحا أكثر لمعئكم إذا كنتم أيضا شرحتم أو أرفقتم لقطات شاشة بالخطأ.");
                dicList.Add("arabic_Classes_ArabicText_17", "اتصال - خطأ");
                dicList.Add("arabic_Classes_ArabicText_18", "أنا أقبل");

                dicList.Add("arabic_Classes_ArabicText_19", "تحديث");
                dicList.Add("arabic_Classes_ArabicText_20", "اغلاق");
                dicList.Add("arabic_Classes_ArabicText_21", "فتح متتالي");

                // The numbering resumes at 37 after the gap above, and each key stands on its own
                // no matter where it sits in the list.
                dicList.Add("arabic_Classes_ArabicText_37", "النسبة المناسبة فيبوناتشي");
                dicList.Add("arabic_Classes_ArabicText_38", "دعم/مقاومة");
                dicList.Add("arabic_Classes_ArabicText_39", " نمط");
                // The stored value is a single space, so a lookup here returns a non-empty string,
                // unlike the "" returned on failure.
                dicList.Add("arabic_Classes_ArabicText_40", " ")  ;
                dicList.Add("arabic_Classes_ArabicText_44", "طبقات");
                dicList.Add("arabic_Classes_ArabicText_45", "الانسحاب فيبوناتشي");
                dicList.Add("arabic_Classes_ArabicText_46", " توسيع فيبوناتشي");
                dicList.Add("arabic_Classes_ArabicText_47", " طبقات زمنية Fibonacci");
                dicList.Add("arabic_Classes_ArabicText_48", "الأقواس فيبوناتشي");
                dicList.Add("arabic_Classes_ArabicText_50", " استعادة أنماط");
                dicList.Add("arabic_Classes_ArabicText_51", "حجم");
                dicList.Add("arabic_Classes_ArabicText_52", " تنسيق");
                dicList.Add("arabic_Classes_ArabicText_53", " الادارة");
                dicList.Add("arabic_Classes_ArabicText_54", "وظيفة");
                // The same text is stored under ids 56, 68 and 127. Each key is an independent
                // entry, so editing one of them leaves the others unchanged.
                dicList.Add("arabic_Classes_ArabicText_56", "الثمن");
                dicList.Add("arabic_Classes_ArabicText_57", "عمولة");
                dicList.Add("arabic_Classes_ArabicText_58", "إجمالي");
                dicList.Add("arabic_Classes_ArabicText_59", "صور");
                dicList.Add("arabic_Classes_ArabicText_63", " العمل بالسعر");
                // This entry's value is Latin text, not Arabic, and is returned as stored.
                dicList.Add("arabic_Classes_ArabicText_64", "MA Weighted");
                dicList.Add("arabic_Classes_ArabicText_65", "مفتاح");
                dicList.Add("arabic_Classes_ArabicText_66", "حجم البضاعة ؟");
                // Line breaks in this value use carriage return plus line feed, as in the other
                // multi-line entries.
                dicList.Add("arabic_Classes_ArabicText_67", "نحن لا تسوّق بريدك الإلكتروني\r\nأي وقت. أبداً.\r\nشكرا لك.");
                dicList.Add("arabic_Classes_ArabicText_68", "الثمن");
                dicList.Add("arabic_Classes_ArabicText_69", "لا البيانات");
                dicList.Add("arabic_Classes_ArabicText_70", "قَطاع");
                dicList.Add("arabic_Classes_ArabicText_71", "لا بيانات لحفظها");
                dicList.Add("arabic_Classes_ArabicText_72", "بينما يتم تنزيل");
                dicList.Add("arabic_Classes_ArabicText_73", ". يرجى تحديثه.  أنت لا يمكنك متابعة استخدام");
                dicList.Add("arabic_Classes_ArabicText_74", "الشكل");
                dicList.Add("arabic_Classes_ArabicText_75", "البيانات الإضافية متوفرة لهذا الرمز");
                dicList.Add("arabic_Classes_ArabicText_76", "لم يتم العثور على بعض الشارات");
                dicList.Add("arabic_Classes_ArabicText_77", "دون عناء");
                dicList.Add("arabic_Classes_ArabicText_78", "لكي");
                dicList.Add("arabic_Classes_ArabicText_79", "خطأ");
                dicList.Add("arabic_Classes_ArabicText_80", "فشل الاتصال");
                dicList.Add("arabic_Classes_ArabicText_81", "ليس لديك  أخر التحديث ، يرجى تسجيل الدخول إلى موقع   CalsaNor.com  لمواكبة الجديد والحد الأقصى ،يرجى الاتصال بنا على support@calsanor.com الرجاء تقديم رقم العملة الخاصة بك.");
                dicList.Add("arabic_Classes_ArabicText_82", "تنسيقات النص");
                dicList.Add("arabic_Classes_ArabicText_83", "تحميل النص..");
                dicList.Add("arabic_Classes_ArabicText_84", "جفف");
                dicList.Add("arabic_Classes_ArabicText_85", "نسخة");
                dicList.Add("arabic_Classes_ArabicText_86", "تحديد الكل");
                dicList.Add("arabic_Classes_ArabicText_87", "المؤشر غير معروف");
                dicList.Add("arabic_Classes_ArabicText_88", "خيار اضافي غير معروف");
                dicList.Add("arabic_Classes_ArabicText_90", "تفعيل");
                dicList.Add("arabic_Classes_ArabicText_91", "هناك جديدعملية نسخ احتياطي! بدء النسخ الاحتياطي النسخ,تأكد عملية النسخ لم تبدأ عند أغلاق جميع التطبيقات المفتوحة!  عدم إيرادات النسخ الاحتياطي بينما يعمل التطبيق! تعطيل أي التحديث التلقائي الكشف عند تشغيل هذه! رجاء");
                dicList.Add("arabic_Classes_ArabicText_92", "إذا كان لديك أي سؤال، يرجى الاتصال بنا على");
                dicList.Add("arabic_Classes_ArabicText_93", "التصميم التجريبي");
                dicList.Add("arabic_Classes_ArabicText_94", "يجب عليك تنشيط قائمة الخاصة بكم. شكري لكم شكراً جزيلاً على فعلنتكم قائمتكم. الرجاء تحديث مسح كل من برامج (ticker.exe & tickerlive.exe) أو اعادة تثبيته");
                dicList.Add("arabic_Classes_ArabicText_97", "من/إلى التصميم");
                dicList.Add("arabic_Classes_ArabicText_98", "منتهي");
                dicList.Add("arabic_Classes_ArabicText_103", "الغارق ترخيص الانتظار على الاكثر يوم لتوليد التجريبي. نشكركم جزيل الشكر تفضلكم على فعال قائمتكم. يرجى تحديث مسح كل من برامج (ticker.exe & tickerlive.exe) أو اعادة تثبيته");
                dicList.Add("arabic_Classes_ArabicText_104", "قبل ما يتم مسح لمدة شهرين؟ 60 يوما التجريبي العملة! إذ ربما يتعين علي محاولة فترة الافتتاحي التجريبي بعد. يرجى الاتصال بنا إذا استمرت لأكثر من يومين.");
                dicList.Add("arabic_Classes_ArabicText_105", "يوم");
                dicList.Add("arabic_Classes_ArabicText_106", "ثقات");
                dicList.Add("arabic_Classes_ArabicText_112", "الغارق إلغاء جميع الترخيص التجريبي. نشكركم جزيل الشكر تفضلكم على فعالكم قائمتكم. يرجى تحديث مسح كل من برامج (ticker.exe & tickerlive.exe) أو اعادة تثبيته");
                dicList.Add("arabic_Classes_ArabicText_113", "سوف الغارق العمل على وضع نظام الاتصال المباشر, عندما تكون البيانات التاريخية لا أو غايات غير متاحةالانتهاء التجريبي من الفقرة لا على قائمة المستخدم.  هذا يعني أنها إما غير منتهية الصالحية, وغير خوادم الغاية متاحة حاليا. حاولوا من جديد في وقت لاحق ، شاكرا لكم. ");
                dicList.Add("arabic_Classes_ArabicText_124", "التحميل الإضافي");
                dicList.Add("arabic_Classes_ArabicText_125", "انتهاء");
                dicList.Add("arabic_Classes_ArabicText_127", "الثمن");
                // Ids 128 and 129 hold identical values, which are separate entries like any other
                // pair.
                dicList.Add("arabic_Classes_ArabicText_128", "قم بتنزيل بعض سجل الخيانة الزوجية");
                dicList.Add("arabic_Classes_ArabicText_129", "قم بتنزيل بعض سجل الخيانة الزوجية");
                dicList.Add("arabic_Classes_ArabicText_130", " معلومات العملة");
                dicList.Add("arabic_Classes_ArabicText_131", "العملة");
                dicList.Add("arabic_Classes_ArabicText_132", " الغزو الطارق");
                dicList.Add("arabic_Classes_ArabicText_133", " نوع الترخيص");
                dicList.Add("arabic_Classes_ArabicText_134", "مسح");
                dicList.Add("arabic_Classes_ArabicText_135", "تسجيل الدخول");
                dicList.Add("arabic_Classes_ArabicText_136", "تسجيل الدخول أو تعديل");
                dicList.Add("arabic_Classes_ArabicText_137", "السفينة مع");
                dicList.Add("arabic_Classes_ArabicText_138", "الاشياء");
                dicList.Add("arabic_Classes_ArabicText_139", "إذا كان لم يحدد، واحد جديد لك سيخلق عند العرض");
                dicList.Add("arabic_Classes_ArabicText_140", "تعرض");
                dicList.Add("arabic_Classes_ArabicText_141", "جمع الاشياء");
                dicList.Add("arabic_Classes_ArabicText_142", "الفترة التجريبية");
                dicList.Add("arabic_Classes_ArabicText_143", "لا الحاجة إلى الترخيص");
                dicList.Add("arabic_Classes_ArabicText_144", "غزو اقتران");
                dicList.Add("arabic_Classes_ArabicText_145", "غزو مستقل");
                dicList.Add("arabic_Classes_ArabicText_150", "تفعيل");
                dicList.Add("arabic_Classes_ArabicText_151", "إلغاء التنشيط");
                dicList.Add("arabic_Classes_ArabicText_152", "إخفاء الرسائل الفورية من الأصدقاء الذين لم يصلوا إليهم");
                dicList.Add("arabic_Classes_ArabicText_153", "كل من");
                dicList.Add("arabic_Classes_ArabicText_158", "لون خاطئة من ملف");
                dicList.Add("arabic_Classes_ArabicText_159", "من مجموعة #");
                // Ids 154 to 157 have no entry, so the group's highest contiguous run ends at 164.
                dicList.Add("arabic_Classes_ArabicText_160", "الترخيص");
                dicList.Add("arabic_Classes_ArabicText_161", "تحديث");
                dicList.Add("arabic_Classes_ArabicText_162", "اتصافات");
                dicList.Add("arabic_Classes_ArabicText_163", "شربات");
                dicList.Add("arabic_Classes_ArabicText_164", "المصادقة");
            }
            catch (Exception ex)
            {
                // Logging is the only reaction to a failed fill. Entries added before the failure
                // stay in dicList and keep working, while the rest return "" from
                // ArabizingFormText.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
