using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Process-wide shared state for the whole tool, held in static fields, so every form reads and
    /// writes the same values. Nothing here locks, so changes made from another thread are not
    /// coordinated.
    /// </summary>
    partial class Globals
    {
        /// <summary>
        /// This is a relative path, so it resolves against the process's current working directory,
        /// not the executable's folder.
        /// </summary>
        public static string load_parameter_file_path = @"Default parameters\MFiParameters.xml";
        public static string language = "English";
        public static string distributor = "0";
        /// <summary>
        /// This is the default serial port name, used until something replaces it. The text must
        /// match a port name the system reports, such as "COM1", for the port to open.
        /// </summary>
        public static string port_name = "Com1";

        public static string Logon_company_name = "EXAMPLECO";

        public static string Taskbar_icon = "PFLogo.ico";

        public static string Product_name = "HELLO";

        public static string Form_logon_name = "MicroFlow-I Hart PC";

        public static string Form_icon = "PFLogo.ico";

        public static string Logon_icon = "PFLogo.ico";

        public static string Logon_picture_file_name = "p_painting.jpg";

        public static string Form_icon_name = "PFLogo.ico";

        public static string Taskbar_icon_name = "PFLogo.ico";

        public static string Logon_icon_name = "PFLogo.ico";

        public static string Logon_version_text = "Version";

        /// <summary>
        /// This starts empty, so the logon form shows no passcode prompt text unless another value
        /// is assigned.
        /// </summary>
        public static string Logon_passcode_text = "";

        public static string Logon_warning_text = "";

        public static string Logon_cancel_button_text = "Cancel";

        public static string Logon_OK_button_text = "OK";

        /// <summary>
        /// This is kept as text, not a number, so it compares and stores exactly as written, e.g.
        /// "1.000" and "1.0" are different strings.
        /// </summary>
        public static string ini_file_version = "1.000";
        /// <summary>
        /// This is held apart from the byte-sized logon field below, and the two are not kept in
        /// step by anything in this class.
        /// </summary>
        public static int logon_level = 0;
        public static byte logon = 0;
        /// <summary>
        /// This is the same figure as the factory default and retained value of P922 in
        /// A_parameter_info. Change both together so the tool's passcode and the parameter table
        /// agree.
        /// </summary>
        public static int passcode = 1997;
        public static int device_status_code = 0;
        public static int s_cmd_122_status = 0;
        public static int s_cmd_122_log_on_as = 0;
        public static bool s_cmd_122_write_protect_status = false;
        public static bool write_protect = false;
        /// <summary>
        /// These byte arrays have fixed lengths: 2 bytes for device type, 3 for device id and 2 for
        /// manufacturer id. Code filling them must write exactly that many bytes.
        /// </summary>
        public static byte[] Device_type = new byte[2];
        public static byte[] Device_id = new byte[3];
        public static byte[] Manufacturers_ID = new byte[2];
        /// <summary>
        /// P133 in A_parameter_info limits the poll address to 0..63, so a value outside that range
        /// does not match the parameter table.
        /// </summary>
        public static byte Device_polling_address = 0;
        public static int date_format = 0;
        /// <summary>
        /// This holds 256 float slots and 50 int slots. An index at or past those sizes throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static float[] runtime_float_array = new float[256];
        public static int[] runtime_int_array = new int[50];
        /// <summary>
        /// These are the parameter codes shown at the first access level. Entries are matched as
        /// plain text, so the exact spelling counts, e.g. "P20" and "P020" differ.
        /// </summary>
        public static string[] parameter_list_logon_1 = {
		"P20", "P21","P100","P101","P102","P104","P105","P106","P107","P108",
		"P580", "P581", "P582","P583","P584", "P585", "P586",
		"P600","P601","P602","P603","P604","P605","P606","P607", "P697",
		"P610", "P611", "P612", "P613", "P613","P614","P615",
		"P616", "P617", "P618", "P619", "P620","P621","P622","P623",
		"P624", "P625","P626", "P627", "P628","P629","P630","P631",
		"P632", "P633","P634", "P635", "P636","P637","P638","P639",
		"P640", "P641", "P645", "P696", "P697","P808","P809","P834",
		"P835", "P838", "P839", "P840", "P851","P852","P854","P860","P870",
		"P871", "P881","P884","P905","P906","P921", "P922", "P926",
		"P927","P928","P930","P931","P932","P940", "P941", "P942","P943",
		"P944","P950"
	};
        /// <summary>
        /// This is the parameter list for the second access level, and it is longer than the first.
        /// Here codes below 100 carry three digits, e.g. "P005" and "P020".
        /// </summary>
        public static string[] parameter_list_logon_2 = 
	{
		"P005","P006","P007","P020","P021","P028","P035",
		"P042","P043","P044","P045","P047","P049","P066","P067","P071","P085", "P086",
		"P087","P088","P090","P092","P093",
		"P100","P101","P102","P104","P105","P106","P107","P108","P109","P110","P111","P112",
		"P113","P114","P115","P116","P117","P118","P119","P120","P121","P122","P123","P124",
		"P125","P126","P127","P128","P129","P130","P131","P132","P580","P581","P582","P583",
		"P584", "P585", "P586","P600","P601","P602","P603","P604","P605","P606","P607",
		"P610", "P611", "P612", "P613","P614","P615","P616", "P617", "P618", 
		"P619", "P620","P621","P622","P623","P624", "P625","P626", "P627", "P628",
		"P629", "P630","P631","P632", "P633","P634", "P635", "P636","P637","P638","P639",
		"P640", "P641", "P645", "P696", "P697","P808","P809","P834","P835", "P838", "P839",
		"P851","P852","P854","P860","P870","P871", "P881","P884","P905","P906","P921", "P922",
		"P926","P927","P928","P930","P933", "P931", "P932","P940", "P941", "P942","P943",
		"P944","P950","P951","P952","P953"
	};
        /// <summary>
        /// Each row is a pair of {parameter code, description text}. Lookup is by exact text in
        /// column 0, and codes below 100 are written without padding, e.g. "P05" or "P90". The
        /// string "P0" is the first row.
        /// </summary>
        public static string[,] description_array = {
			{ "P0","Number of items"},
			{ "P101","Transducer type"},
			{ "P928","Serial no"},
			{"P133","Poll address " },
			{"P90","Customer iD"},
			{ "P92","Serial no"},
			{ "P838","Low ma trim"},
			{ "P839","High ma trim"},
			{ "P104","Measurement units"},
			{ "P102","Material type"},
			{ "P105","Empty distance"},
			{ "P106","Span"},
			{ "P107","Near Blanking"},
			{ "P108","Far blanking"},
			{ "P851","Transducer offset"},
			{ "P940","No of starts"},
			{ "P941","Last power off Date"},
			{ "P942","Last power off Time"},
			{ "P943","Last power run time mins"},
			{ "P944","Total runtime hours"},
			{ "P100","Measurement Mode"}, 
			 {"P921", "Enable pass code"},
			{ "P922", "Passcode"},
            // Received with read dev vars 
			{ "P05","Enable 4-20 current signalling"},
			{ "P06","Send hart level on first ping"},
			{ "P07","Boot Loader version"},
			{ "P20","Reset datem"},
			{ "P21","Set datem distance"},
			{ "P28","Ping Width mode"},
			{ "P35","Noise Floor Clamp"},
			{ "P42","Display resolution"},
			{ "P43","Breakpoint"},
			{ "P44","Gain"},
			{ "P45","Average count"},
			{ "P47","Gate count"},
			{ "P49","Scale first"},
			{ "P66","Datem speed"},
			{ "P67","Echo Algorithm"},
			{ "P71","Datem on/Off"},
			{ "P85","Debug Mode"},
			{ "P86","Ping interval"},
			{ "P87","Start up current"},
			{ "P88","Default unit"},
			//P90 received already
			{ "P93","Hardware version"},
			{ "P109","Loss limit X1"},
			{ "P110","Datem Limit Y1"},
			{ "P111","Datem limit X2"},
			{ "P112","Datem Limit Y2"},
			{ "P113","Datem limit X3"},
			{ "P114","Datem Limit Y3"},
			{ "P115","Datem limit X4"},
			{ "P116","Datem Limit Y4"},
			{ "P117","Datem limit X5"},
			{ "P118","Datem Limit Y5"},
			{ "P119","Datem limit X6"},
			{ "P120","Datem Limit Y6"},
			{ "P121","Datem limit X7"},
			{ "P122","Datem Limit Y7"},
			{ "P123","Datem limit X8"},
			{ "P124","Datem Limit Y8"},
			{ "P125","Datem limit X9"},
			{ "P126","Datem Limit Y9"},
			{ "P127","Datem limit X10"},
			{ "P128","Datem Limit Y10"},
			{ "P129","Datem limit X11"},
			{ "P130","Datem Limit Y11"},
			{ "P131","Datem limit X12"},
			{ "P132","Datem Limit Y12"},
			{ "P580","Minumum temperature"},
			{ "P581","Minumum temperature date"},
			{ "P582","Minumum temperature time"},
			{ "P583","Maximum temperature"},
			{ "P584","Maximum temperature date"},
			{ "P585","Maximum temperature time"},
			{ "P586","Current temperature"},
			{ "P605","Volume units"},
			{ "P600","Vessel Shape"},
			{ "P601","Vessel Dimension 1"},
			{ "P602","Vessel Dimension 2"},
			{ "P603","Vessel Dimension 3"},
			{ "P604","Calculated Volume"},
			{ "P606","Correction factor"},
			{ "P607","Max volume"},
			{ "P610","Break point"},
			{ "P611","Break point"},
			{ "P612","Break point"},
			{ "P613","Break point"},
			{ "P614","Break point"},
			{ "P615","Break point"},
			{ "P616","Break point"},
			{ "P617","Break point"},
			{ "P618","Break point"},
			{ "P619","Break point"},
			{ "P620","Break point"},
			{ "P621","Break point"},
			{ "P622","Break point"},
			{ "P623","Break point"},
			{ "P624","Break point"},
			{ "P625","Break point"},
			{ "P626","Break point"},
			{ "P627","Break point"},
			{ "P628","Break point"},
			{ "P629","Break point"},
			{ "P630","Break point"},
			{ "P631","Break point"},
			{ "P632","Break point"},
			{ "P633","Break point"},
			{ "P634","Break point"},
			{ "P635","Break point"},
			{ "P636","Break point"},
			{ "P637","Break point"},
			{ "P638","Break point"},
			{ "P639","Break point"},
			{ "P640","Break point"},
			{ "P641","Break point"},
			{ "P697","Number of break points set"},
			{ "P645","Vapour compensation"},
			{ "P696","Reset break Points"},
			{ "P808","Display Fail safe mode"},
			{ "P809","Fail safe timer"},
			{ "P834","Low level mA"},
			{ "P835","High level mA"},
			{ "P840","4-20mA LOE mode"},
			{ "P852","Temperature source"},
			{ "P854","Fixed temperature"},
			{ "P860","Sound velocity"},
			{ "P870","Fill damping"},
			{ "P871","Empty damping"},
			{ "P881","Gate width"},
			{ "P884","Solids peak percentage"},
			{ "P905","Height above echo profile"},
			{ "P906","Side clearance"},
			{ "P926","Software revsion"},
			{ "P927","Hardware revsion"},
			{ "P931","Date"},
			{ "P932","Time"},
			{ "P950","LOE save mode"},
			{ "P930","Default unit"},
			{ "P933","Date time format"},
			{ "P999","Checksum"}
		};

        /// <summary>
        /// Each row holds 9 strings, always in this column order: address, rd_wr ("RD" or "RD_WR"),
        /// unit_type code, min, max, default, retained, retained[30] and checksum. The address
        /// column has no "P" prefix, e.g. "101". Numbers are stored as text and some use exponent
        /// form: "1E8" is 100,000,000, "100E3" is 100,000, "10E6" is 10,000,000 and "3.4E38" is
        /// close to the largest float. They use '.' as the decimal point, so they must be parsed
        /// with a culture that uses '.'. Under a comma-decimal culture, "0.25" does not read back
        /// as a quarter. The unit_type column must hold one of the codes in int_to_unit_type_string
        /// for an index lookup to find it.
        /// </summary>
        public static string[,] A_parameter_info = {
			{ //P0 not used
				"00",	// Address,
				"RD",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"511",	// max,
				"138",	// default,
				"138",	// retained,
				"0",	// retained[30],
				"143",// checksum;
			},
			{ //P101
				"101",	// Address,
				"RD",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"4",	// max,
				"2",	// default,
				"2",	// retained,
				"0",	// retained[30],
				"2",// checksum;
			},
			{ //P928
				"928",	// Address,
				"RD",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1E8",	// max,
				"1000",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"1000",// checksum;
			},
			{ //P133
				"133",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"63",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P90
				"90",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"65535",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P92
				"92",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"65535",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P838
				"838",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"-1000",	// min,
				"1000",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P839
				"839",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"-1000",	// min,
				"1000",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P104
				"104",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"5",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{ //P102
				"102",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"2",	// max,
				"1",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P105
				"105",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"6.0",	// default,
				"6.0",	// retained,
				"0",	// retained[30],
				"6.0",// checksum;
			},
			{ //P106
				"106",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0.01",	// min,
				"100",	// max,
				"5.7",	// default,
				"5.7",	// retained,
				"0",	// retained[30],
				"5.7",// checksum;
			},
			{ //P107
				"107",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0.1",	// min,
				"100",	// max,
				"0.3",	// default,
				"0.3",	// retained,
				"0",	// retained[30],
				"0.3",// checksum;
			},
			{ //P108
				"108",	// Address,
				"RD_WR",	// rd_wr,
				"U_PC",	// unit_type,
				"0",	// min,
				"100",	// max,
				"20",	// default,
				"20",	// retained,
				"0",	// retained[30],
				"20",// checksum;
			},
			{ //P851
				"851",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"999",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P940
				"940",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P941
				"941",	// Address,
				"RD",	// rd_wr,
				"U_DDMMYY",	// unit_type,
				"-1E38",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P942
				"942",	// Address,
				"RD",	// rd_wr,
				"U_TIME",	// unit_type,
				"-1E38",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P943
				"943",	// Address,
				"RD",	// rd_wr,
				"U_MN",	// unit_type,
				"0",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P944
				"944",	// Address,
				"RD",	// rd_wr,
				"U_HR",	// unit_type,
				"0",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P100
				"100",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"4",	// max,
				"2",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P921
				"921",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P922
				"922",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"999999",	// max,
				"1997",	// default,
				"1997",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P05
				"05",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P06
				"06",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P07
				"07",	// Address,
				"RD",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"65535",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{ //P20
				"20",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"3",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P21
				"21",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"1E5",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P28
				"28",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{ //P35
				"35",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{ //P42
				"42",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"8",	// max,
				"4",	// default,
				"4",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P43
				"43",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"1E5",	// max,
				"5",	// default,
				"5",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P44
				"44",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"100",	// max,
				"3",	// default,
				"3",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P45
				"45",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"15",	// max,
				"8",	// default,
				"8",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P47
				"47",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"99",	// max,
				"10",	// default,
				"10",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P49
				"49",	// Address,
				"RD_WR",	// rd_wr,
				"U_PC",	// unit_type,
				"0",	// min,
				"100",	// max,
				"40",	// default,
				"40",	// retained,
				"0",	// retained[30],
				"40",// checksum;
			},
			{ //P66
				"66",	// Address,
				"RD_WR",	// rd_wr,
				"U_PC",	// unit_type,
				"0",	// min,
				"100",	// max,
				"4",	// default,
				"4",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P67
				"67",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"3",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P71
				"71",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P85
				"85",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"100",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P86
				"86",	// Address,
				"RD_WR",	// rd_wr,
				"U_SE",	// unit_type,
				"0",	// min,
				"50",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P87
				"87",	// Address,
				"RD_WR",	// rd_wr,
				"U_MA",	// unit_type,
				"4",	// min,
				"22",	// max,
				"12",	// default,
				"12",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P88
				"88",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P93
				"93",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"65535",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P109 
				"109",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"0.25",	// default,
				"0.25",	// retained,
				"0",	// retained[30],
				"0.25",// checksum;
			},
			{ //P110 
				"110",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"1000",	// default,
				"1000",	// retained,
				"0",	// retained[30],
				"1000",// checksum;
			},
			{ //P111
				"111",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"0.33",	// default,
				"0.33",	// retained,
				"0",	// retained[30],
				"0.33",// checksum;
			},
			{ //P112
				"112",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"570",	// default,
				"570",	// retained,
				"0",	// retained[30],
				"570",// checksum;
			},
			{ //P113
				"113",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"0.68",	// default,
				"0.68",	// retained,
				"0",	// retained[30],
				"0.68",// checksum;
			},
			{ //P114
				"114",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"420",	// default,
				"420",	// retained,
				"0",	// retained[30],
				"420",// checksum;
			},
			{ //P115
				"115",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"1.0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"1.0",// checksum;
			},
			{ //P116
				"116",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"340",	// default,
				"340",	// retained,
				"0",	// retained[30],
				"340",// checksum;
			},
			{ //P117
				"117",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"1.5",	// default,
				"1.5",	// retained,
				"0",	// retained[30],
				"1.5",// checksum;
			},
			{ //P118
				"118",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"240",	// default,
				"240",	// retained,
				"0",	// retained[30],
				"240",// checksum;
			},
			{ //P119
				"119",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"2.0",	// default,
				"2.0",	// retained,
				"0",	// retained[30],
				"2.0",// checksum;
			},
			{ //P120
				"120",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"180",	// default,
				"180",	// retained,
				"0",	// retained[30],
				"180",// checksum;
			},
			{ //P121
				"121",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"2.5",	// default,
				"2.5",	// retained,
				"0",	// retained[30],
				"2.5",// checksum;
			},
			{ //P122
				"122",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"130",	// default,
				"130",	// retained,
				"0",	// retained[30],
				"130",// checksum;
			},
			{ //P123
				"123",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"3.0",	// default,
				"3.0",	// retained,
				"0",	// retained[30],
				"3.0",// checksum;
			},
			{ //P124
				"124",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"100",	// default,
				"100",	// retained,
				"0",	// retained[30],
				"100",// checksum;
			},
			{ //P125
				"125",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"4.0",	// default,
				"4.0",	// retained,
				"0",	// retained[30],
				"4.0",// checksum;
			},
			{ //P126
				"126",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"90",	// default,
				"90",	// retained,
				"0",	// retained[30],
				"90",// checksum;
			},
			{ //P127
				"127",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"5.0",	// default,
				"5.0",	// retained,
				"0",	// retained[30],
				"5.0",// checksum;
			},
			{ //P128
				"128",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"90",	// default,
				"90",	// retained,
				"0",	// retained[30],
				"90",// checksum;
			},
			{ //P129
				"129",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"6.0",	// default,
				"6.0",	// retained,
				"0",	// retained[30],
				"6.0",// checksum;
			},
			{ //P130
				"130",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"80",	// default,
				"80",	// retained,
				"0",	// retained[30],
				"80",// checksum;
			},
			{ //P131
				"131",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100.0",	// max,
				"7.2",	// default,
				"7.2",	// retained,
				"0",	// retained[30],
				"7.2",// checksum;
			},
			{ //P132
				"132",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"80",	// default,
				"80",	// retained,
				"0",	// retained[30],
				"80",// checksum;
			},
			{ //P580
				"580",	// Address,
				"RD_WR",	// rd_wr,
				"U_TP",	// unit_type,
				"-50",	// min,
				"100",	// max,
				"20",	// default,
				"20",	// retained,
				"0",	// retained[30],
				"20",// checksum;
			},
			{ //P581
				"581",	// Address,
				"RD_WR",	// rd_wr,
				"U_DDMMYY",	// unit_type,
				"1E-38",	// min,
				"1E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P582
				"582",	// Address,
				"RD_WR",	// rd_wr,
				"U_TIME",	// unit_type,
				"1E-38",	// min,
				"1E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P583
				"583",	// Address,
				"RD_WR",	// rd_wr,
				"U_TP",	// unit_type,
				"-50",	// min,
				"100",	// max,
				"20",	// default,
				"20",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P584
				"584",	// Address,
				"RD_WR",	// rd_wr,
				"U_DDMMYY",	// unit_type,
				"1E-38",	// min,
				"1E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P585
				"585",	// Address,
				"RD_WR",	// rd_wr,
				"U_TIME",	// unit_type,
				"1E-38",	// min,
				"1E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P586
				"586",	// Address,
				"RD_WR",	// rd_wr,
				"U_TP",	// unit_type,
				"1E-38",	// min,
				"1E38",	// max,
				"20",	// default,
				"20",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P605
				"605",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"8",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P600
				"600",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"12",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P601
				"601",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100E3",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P602
				"602",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100E3",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P603
				"603",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100E3",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P606
				"606",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"-1E38",	// min,
				"3.4E38",	// max,
				"1",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P610
				"610",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P611
				"611",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P612
				"612",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P613
				"613",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P614
				"614",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P615
				"615",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P616
				"616",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P617
				"617",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P618
				"618",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P619
				"619",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P620
				"620",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P621
				"621",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P622
				"622",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P623
				"623",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P624
				"624",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P625
				"625",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P626
				"626",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P627
				"627",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P628
				"628",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P629
				"629",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P630
				"630",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P631
				"631",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P632
				"632",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P633
				"633",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P634
				"634",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P635
				"635",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P636
				"636",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P637
				"637",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P638
				"638",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P639
				"639",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P640
				"640",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P641
				"641",	// Address,
				"RD_WR",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"10E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P697
				"697",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"16",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P604
				"604",	// Address,
				"RD",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P607
				"607",	// Address,
				"RD",	// rd_wr,
				"U_VU",	// unit_type,
				"0",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P645
				"645",	// Address,
				"RD_WR",	// rd_wr,
				"U_M_DEG_C",	// unit_type,
				"0",	// min,
				"1E6",	// max,
				"0.606",	// default,
				"0.606",	// retained,
				"0",	// retained[30],
				"0.606",// checksum;
			},
			{// P696
				"696",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P808
				"808",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"3",	// max,
				"1",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P809
				"809",	// Address,
				"RD_WR",	// rd_wr,
				"U_MN",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"2.0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P834
				"834",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P835
				"835",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"5.7",	// default,
				"5.7",	// retained,
				"0",	// retained[30],
				"5.7",// checksum;
			},
			{// P840
				"840",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"4",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{// P852
				"852",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"3",	// max,
				"1",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P854
				"854",	// Address,
				"RD_WR",	// rd_wr,
				"U_TP",	// unit_type,
				"-40",	// min,
				"100",	// max,
				"20",	// default,
				"20",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P860
				"860",	// Address,
				"RD_WR",	// rd_wr,
				"U_MES",	// unit_type,
				"0",	// min,
				"1E6",	// max,
				"342.72",	// default,
				"342.72",	// retained,
				"0",	// retained[30],
				"342.72",// checksum;
			},
			{// P870
				"870",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"10.0",	// default,
				"10.0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P871
				"871",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"10.0",	// default,
				"10.0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P881
				"881",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"100",	// max,
				"0.2",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P884
				"884",	// Address,
				"RD_WR",	// rd_wr,
				"U_PC",	// unit_type,
				"0",	// min,
				"100",	// max,
				"50",	// default,
				"50",	// retained,
				"0",	// retained[30],
				"50",// checksum;
			},
			{// P905
				"905",	// Address,
				"RD_WR",	// rd_wr,
				"U_MV",	// unit_type,
				"0",	// min,
				"1000",	// max,
				"80",	// default,
				"80",	// retained,
				"0",	// retained[30],
				"80",// checksum;
			},
			{// P906
				"906",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"0",	// min,
				"999",	// max,
				"0.06",	// default,
				"0.06",	// retained,
				"0",	// retained[30],
				"0.06",// checksum;
			},
			{// P926
				"926",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1E6",	// max,
				"1.0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"1.0",// checksum;
			},
			{// P927
				"927",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1E6",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P931
				"931",	// Address,
				"RD_WR",	// rd_wr,
				"U_DDMMYY",	// unit_type,
				"0",	// min,
				"999999",	// max,
				"180711",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P932
				"932",	// Address,
				"RD_WR",	// rd_wr,
				"U_TIME",	// unit_type,
				"0",	// min,
				"9999",	// max,
				"1315",	// default,
				"1315",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P950
				"950",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"2",	// max,
				"2",	// default,
				"2",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P930
				"930",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"1",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{// P933
				"933",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"1",	// min,
				"3",	// max,
				"1",	// default,
				"1",	// retained,
				"0",	// retained[30],
				"1",// checksum;
			},
			{// P951
				"951",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"-18",	// min,
				"100",	// max,
				"0",	// default,
				"100",	// retained,
				"0",	// retained[30],
				"100",// checksum;
			},
			{// P952
				"952",	// Address,
				"RD_WR",	// rd_wr,
				"U_MU",	// unit_type,
				"-18",	// min,
				"100",	// max,
				"0",	// default,
				"100",	// retained,
				"0",	// retained[30],
				"100",// checksum;
			},
			{// P953
				"953",	// Address,
				"RD_WR",	// rd_wr,
				"U_NO",	// unit_type,
				"0",	// min,
				"3",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			},
			{ //P999
				"999",	// Address,
				"RD",	// rd_wr,
				"U_NO",	// unit_type,
				"-1E38",	// min,
				"3.4E38",	// max,
				"0",	// default,
				"0",	// retained,
				"0",	// retained[30],
				"0",// checksum;
			}
			
		};
        /// <summary>
        /// The position in this array is the integer unit-type number, e.g. index 0 is "U_NO",
        /// index 1 is "U_MU" and index 2 is "U_PC". Inserting or reordering entries shifts every
        /// later number.
        /// </summary>
        public static string[] int_to_unit_type_string ={
			"U_NO",	
			"U_MU",	
			"U_PC",	
			"U_ME",	
			"U_MM",	
			"U_CM",	
			"U_FT",	
			"U_IN",	
			"U_SE",	
			"U_MN",	
			"U_HR",	
			"U_MES",	
			"U_M3",	
			"U_MA",	
			"U_GA",	
			"U_LI",	
			"U_DB" ,	
			"U_TP" ,	
			"U_CY",	
			"U_TIME",	
			"U_DDMMYY",	
			"U_MMDDYY",	
			"U_YYMMDD",
			"U_VU",	
			"U_FLO",	
			"U_VEL",	
			"U_FLO_OR_AREA",
			"U_MU_M",
			"U_M_DEG_C",
			"U_MV"
			};
        /// <summary>
        /// This holds the display text for each unit type, by the same position as
        /// int_to_unit_type_string. For example, index 2 ("U_PC") shows "%" and index 17 ("U_TP")
        /// shows "°C". Index 0 is empty, so "U_NO" values show no unit text.
        /// </summary>
        public static string[] unit_type_string = 
{
"",	
"MU",	
"%",	
"M",	
"mm",
"Cm",
"Ft",
"ins",
"Seconds",
"Minutes",
"Hours",
"Mtrs/Sec",
"MCU3",
"mA",
"Gallons",
"Ltrs",
"DB",
"°C",
"Cycles",
"Time",
"DDMMYY",
"MMDDYY",
"YYMMDD",
"Volume",
"Flow",
"Velocity",
"Flow or area",
"Units/Min",
"Mtrs/°C",
"Millivolts"
};
    }
}
