namespace ERPConnect
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
    class Messages
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Messages()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
					var temp = new System.Resources.ResourceManager(Support.StringTable.ReadStringAt36424Len38(), typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string STRING
        {
            get
            {
				return ResourceManager.GetString("STRING", resourceCulture);
            }
        }

        internal static string _0_isnotavalidTID
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt35458Len34(), resourceCulture);
            }
        }

        internal static string Badauthentication
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt34996Len34(), resourceCulture);
            }
        }

        internal static string Cannotconvert_0_toaninternalRFCtype
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt34314Len70(), resourceCulture);
            }
        }

        internal static string CannotconvertRFCtype_0_toascalarsystemtype
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt32452Len84(), resourceCulture);
            }
        }

        internal static string Cantaddthisstructurebecausethecolumnshavetobethesame
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt30664Len104(), resourceCulture);
            }
        }

        internal static string CantinitializesastructurewithzerolengthPleasecheck
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt28244Len100(), resourceCulture);
            }
        }

        internal static string Cantretrievestructureinfoforascalarparameter
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt26346Len88(), resourceCulture);
            }
        }

        internal static string ConnectionIsNotValid
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt24830Len40(), resourceCulture);
            }
        }

        internal static string Couldnotcreatenewinternaltable
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt23866Len60(), resourceCulture);
            }
        }

        internal static string CouldnotfindElement_0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt22590Len42(), resourceCulture);
            }
        }

        internal static string Couldnotfindstructurenodefortable_0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt21774Len70(), resourceCulture);
            }
        }

        internal static string Couldnotlocatecontrolrecord
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt772Len54(), resourceCulture);
            }
        }

        internal static string Donotuseprimaykeypackagingwithoutacustomfunctionmodule
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt19048Len108(), resourceCulture);
            }
        }

        internal static string ErrorduringconnecttoSAPgateway
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt16100Len60(), resourceCulture);
            }
        }

        internal static string ErrorduringdispatchofincomingfunctionLastreturn_0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt14436Len98(), resourceCulture);
            }
        }

        internal static string Errorduringinstallationoffunction
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt12868Len66(), resourceCulture);
            }
        }

        internal static string ErrorduringSAPmemoryallocation
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt11470Len60(), resourceCulture);
            }
        }

        internal static string ErrorwhilereadingHierarchies
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt10168Len56(), resourceCulture);
            }
        }

        internal static string ErrorwhilereadingMembers
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt9140Len48(), resourceCulture);
            }
        }

        internal static string ErrorwhileretrievinginformationaboutRFCconnection
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt8324Len98(), resourceCulture);
            }
        }

        internal static string Errorwhiletryingtoclose
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt5934Len46(), resourceCulture);
            }
        }

        internal static string Executionfailed
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt4914Len30(), resourceCulture);
            }
        }

        internal static string InstallLibrfc32x64
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt4460Len36(), resourceCulture);
            }
        }

        internal static string InstallLibrfc32x86
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt3880Len36(), resourceCulture);
            }
        }

        internal static string InternalFunction_0_returned_1
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt3216Len58(), resourceCulture);
            }
        }

        internal static string ItGetLinereturned0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt1950Len36(), resourceCulture);
            }
        }

        internal static string Licenceisnotvalid
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt1236Len34(), resourceCulture);
            }
        }

        internal static string LicenseNotValidAnymore
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt462Len44(), resourceCulture);
            }
        }

        internal static string Messagecouldnotbefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt48074Len44(), resourceCulture);
            }
        }

        internal static string Methodisnotimplemented
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt47590Len44(), resourceCulture);
            }
        }

        internal static string NoChangingsnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt46682Len40(), resourceCulture);
            }
        }

        internal static string Nocolumnsdefined
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt46172Len32(), resourceCulture);
            }
        }

        internal static string NoConnectionAssigned
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt45350Len40(), resourceCulture);
            }
        }

        internal static string NoCubepropertyassigned
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt23022Len44(), resourceCulture);
            }
        }

        internal static string NoCubepropertyassignedtoDimensionclass
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt43128Len76(), resourceCulture);
            }
        }

        internal static string NoCubepropertyassignedtoVariableclass
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt41690Len74(), resourceCulture);
            }
        }

        internal static string Nodatacouldbeselected
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt40012Len42(), resourceCulture);
            }
        }

        internal static string NoDimensionsnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt38620Len42(), resourceCulture);
            }
        }

        internal static string NoExportsnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt37762Len36(), resourceCulture);
            }
        }

        internal static string NoIdocnumbergiven
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt36948Len34(), resourceCulture);
            }
        }

        internal static string NoImportsnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt35598Len36(), resourceCulture);
            }
        }

        internal static string NoMeasuresnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt42808Len38(), resourceCulture);
            }
        }

        internal static string Nonodesfound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt34384Len24(), resourceCulture);
            }
        }

        internal static string NoRfcFunctionnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt33792Len44(), resourceCulture);
            }
        }

        internal static string Nosegmentsfound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt32666Len30(), resourceCulture);
            }
        }

        internal static string Noselecteddimensionsfound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt32132Len50(), resourceCulture);
            }
        }

        internal static string NoSSOwithSOAP
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt30784Len26(), resourceCulture);
            }
        }

        internal static string NoTablesnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt30352Len34(), resourceCulture);
            }
        }

        internal static string Notallofthelogonpropertiesaresetcorrectly
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt29650Len82(), resourceCulture);
            }
        }

        internal static string Notifycouldnotbereceived
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt27824Len48(), resourceCulture);
            }
        }

        internal static string NoVariablesnodefound
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt26790Len40(), resourceCulture);
            }
        }

        internal static string Novariantorvariantinvalid
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt25938Len50(), resourceCulture);
            }
        }

        internal static string ParamClass_0_notallowedinthiscontext
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt3932Len72(), resourceCulture);
            }
        }

        internal static string PleasedefineaselectionorusetheMaxRowsproperty
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt23412Len90(), resourceCulture);
            }
        }

        internal static string Pleasedonotassignavalueoftype_0_toaRFCparameteroftype_1
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt644Len110(), resourceCulture);
            }
        }

        internal static string PleasedonotuseaconnectionstringwhileClientProtocolissettoHttpSoap
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt47206Len130(), resourceCulture);
            }
        }

        internal static string PleasemakesurethatthefieldsUserGroupandNamearefilledcorrectly
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt15892Len122(), resourceCulture);
            }
        }

        internal static string Querydoesnotexists
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt13408Len36(), resourceCulture);
            }
        }

        internal static string Querylocked
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt12582Len22(), resourceCulture);
            }
        }

        internal static string Querymusthaveavariant
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt11894Len42(), resourceCulture);
            }
        }

        internal static string RFCServerobjectcouldnotberegisteredCheckyournetworkconfiguration
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt11138Len128(), resourceCulture);
            }
        }

        internal static string Segment_0_notvalidforthisIdoc
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt8786Len58(), resourceCulture);
            }
        }

        internal static string Serveralreadyrunning
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt7546Len40(), resourceCulture);
            }
        }

        internal static string Serverisnotrunning
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt6224Len36(), resourceCulture);
            }
        }

        internal static string SorryDebuggingisnotsupoortedwhenusingtheSOAPprotocol
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt5640Len104(), resourceCulture);
            }
        }

        internal static string SQLtoolong
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt3860Len20(), resourceCulture);
            }
        }

        internal static string Systemfailureduringcall
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt2416Len46(), resourceCulture);
            }
        }

        internal static string Systemfailureduringcall2
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt2416Len48(), resourceCulture);
            }
        }

        internal static string Tablehaswidth0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt1506Len28(), resourceCulture);
            }
        }

        internal static string TheIdocdatabufferswidthis1000bytes
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt936Len68(), resourceCulture);
            }
        }

        internal static string Theselectionparameter_0_isobligatoryandthereisnovalueprovided
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt25614Len122(), resourceCulture);
            }
        }

        internal static string Thisisnotavalidschemafile
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt46294Len50(), resourceCulture);
            }
        }

        internal static string TimeoutwhilewaitingforRequest
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt44820Len58(), resourceCulture);
            }
        }

        internal static string Type_0_isnotallowedinConvertsStringToRawBytes
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt43868Len90(), resourceCulture);
            }
        }

        internal static string Type_0_notsupportedinthiscontext
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt41782Len64(), resourceCulture);
            }
        }

        internal static string Typenotsupportedinthiscontext
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt44450Len58(), resourceCulture);
            }
        }

        internal static string UnabletoallocateParamSpace
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt15704Len52(), resourceCulture);
            }
        }

        internal static string UnabletoallocateSpaceforTable_0_Line_1
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt37546Len76(), resourceCulture);
            }
        }

        internal static string UnabletoconfirmTID
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt35402Len36(), resourceCulture);
            }
        }

        internal static string Unabletoconvert_0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt34880Len34(), resourceCulture);
            }
        }

        internal static string Unabletoconvertvalue_0_todecimal
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt34080Len64(), resourceCulture);
            }
        }

        internal static string UnabletodetectRequestType
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt32366Len50(), resourceCulture);
            }
        }

        internal static string Unabletofindmethod_0_atObjectType_1
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt31070Len70(), resourceCulture);
            }
        }

        internal static string UnabletoobtainaSSOticket
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt30128Len48(), resourceCulture);
            }
        }

        internal static string UnabletoobtainTID
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt28678Len34(), resourceCulture);
            }
        }

        internal static string Unabletoopenconnectionto_0
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt28022Len52(), resourceCulture);
            }
        }

        internal static string UnabletostartRequest
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt26968Len40(), resourceCulture);
            }
        }

        internal static string Usergroupdoesnotexist
        {
            get
            {
				return ResourceManager.GetString(Support.StringTable.ReadStringAt26114Len42(), resourceCulture);
            }
        }
    }
}
