/*
 * Holds the settings of a three-step case entry wizard. It keeps per-field default values, the
 * labels used as prompts, which selection fields are shown or required, the step headers and three
 * custom field slots. The constructor gives every field a value, so a new instance is complete
 * before callers overwrite the settings they configure. Labels and headers come from the string
 * resource manager passed to the constructor.
 */
using Valraria;
using RenvaZa;
using System.Data;

namespace Valraria.External	{
    public class CustomCSCaseWizard
    {
        public string   Id;
        public string   MenuOption;
        //Step1
        public string   DefaultOrigin;
        public string   DefaultType;
        public string   DefaultProduct;
        public string   DefaultCategory;
        public string   DefaultPriority;
        public string   DefaultSeverity;
        public string   DefaultAssignedTo;
        public string   DefaultOwner;
        public string   DefaultQueue;
        public string   OriginPrompt;
        public string   TypePrompt;
        public string   ProductPrompt;
        public string   CategoryPrompt;
        public string   PriorityPrompt;
        public string   SeverityPrompt;
        //Step2
        public string   SubjectPrompt;
        public string   DescriptionPrompt1;
        public string   DescriptionPrompt2;

        /// <summary>
        /// Only origin, type, product and category have a mandatory flag; priority and severity can
        /// be shown or hidden but have no required setting here.
        /// </summary>
        public bool     MandatoryOrigin;
        public bool     MandatoryType;
        public bool     MandatoryProduct;
        public bool     MandatoryCategory;

        public bool     ShowOrigin;
        public bool     ShowType;
        public bool     ShowProduct;
        public bool     ShowCategory;
        public bool     ShowPriority;
        public bool     ShowSeverity;

        public string   HeaderStep1;
        public string   HeaderStep2;
        public string   HeaderStep3;

        /// <summary>
        /// Each of the three custom field slots has a prompt, a type id, a mandatory flag and a
        /// default value; the constructor starts every slot with id 0, empty texts and not
        /// mandatory.
        /// </summary>
        public string   UdfPrompt1;
        public int      UdfTypeId1;
        public bool     MandatoryUdf1;
        public string   DefaultUdf1;

        public string   UdfPrompt2;
        public int      UdfTypeId2;
        public bool     MandatoryUdf2;
        public string   DefaultUdf2;

        public string   UdfPrompt3;
        public int      UdfTypeId3;
        public bool     MandatoryUdf3;
        public string   DefaultUdf3;

        public CustomCSCaseWizard(StrResourceMgr strMgr)
        {
            Id                  = "";
            MenuOption          = "";
            DefaultOrigin       = "";
            DefaultType         = "";
            DefaultProduct      = "";
            DefaultCategory     = "";
            // Priority and severity are the only defaults that start non-empty, and they are the
            // literal "Medium" rather than a resource text.
            DefaultPriority     = "Medium";
            DefaultSeverity     = "Medium";
            DefaultAssignedTo   = "";
            DefaultOwner        = "";
            DefaultQueue        = "";

            // Origin starts hidden while the other five selection fields start visible.
            ShowOrigin          = false;
            ShowType            = true;
            ShowProduct         = true;
            ShowCategory        = true;
            ShowPriority        = true;
            ShowSeverity        = true;

            // Type and product start as required; origin and category start as optional.
            MandatoryOrigin     = false;
            MandatoryType       = true;
            MandatoryProduct    = true;
            MandatoryCategory   = false;

            UdfPrompt1          = "";
            UdfTypeId1          = 0;
            MandatoryUdf1       = false;
            DefaultUdf1         = "";

            UdfPrompt2          = "";
            UdfTypeId2          = 0;
            MandatoryUdf2       = false;
            DefaultUdf2         = "";

            UdfPrompt3          = "";
            UdfTypeId3          = 0;
            MandatoryUdf3       = false;
            DefaultUdf3         = "";

            // Each prompt and header is read from strMgr with -1 as the first argument and a fixed
            // key. The plain fields above are already assigned by then, so a null strMgr fails
            // here with a NullReferenceException.
            OriginPrompt        = strMgr.GetString(-1,"GEN_CS_ORIGIN");
            TypePrompt          = strMgr.GetString(-1,"GEN_CSCASE_FEEDBACK_TYPE");
            ProductPrompt       = strMgr.GetString(-1,"GEN_CSCASE_PRODUCT");
            CategoryPrompt      = strMgr.GetString(-1,"GEN_CSCASE_CATEGORY");
            PriorityPrompt      = strMgr.GetString(-1,"GEN_CSCASE_PRIORITY");
            SeverityPrompt      = strMgr.GetString(-1,"GEN_CSCASE_SEVERITY");
            SubjectPrompt       = strMgr.GetString(-1,"FLD_CSCaseWizardFieldNameSubject");
            DescriptionPrompt1  = strMgr.GetString(-1,"MSG_CSCaseWizardFieldNameDescription1");
            DescriptionPrompt2  = strMgr.GetString(-1,"MSG_CSCaseWizardFieldNameDescription2");
            HeaderStep1         = strMgr.GetString(-1,"MSG_CSCaseWizardPanelHeaderStart");
            HeaderStep2         = strMgr.GetString(-1,"MSG_CSCaseWizardPanelHeaderDescription");
            HeaderStep3         = strMgr.GetString(-1,"MSG_CSCaseWizardPanelHeaderSummary");
        }
    }

}
