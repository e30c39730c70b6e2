/*
 * Keeps a list of admin e-mail strings in a static property, loaded once from a gzip-compressed
 * binary file named admin.dat when the class is first used and written back by SaveConfigFile. The
 * static constructor builds the file path before it creates and loads the list. A failed load is
 * logged and leaves the list empty. A failed save is logged and returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security;
using calneVo;
using zalneBex;
using galdaLio;

namespace IxroLio.Search.Engine;

public static class SearchAdminEMails {
	private static readonly string configFilePath;

	private static List<string> eMails;

	public static List<string> EMails {
		get {
			return SearchAdminEMails.eMails;
		}
		private set {
			SearchAdminEMails.eMails = value;
		}
	}

	[SecuritySafeCritical]
	static SearchAdminEMails() {
		// The folder name joins the option and stock tradable strings, so it reads "Search(" +
		// option + "-" + stock + ")".
		SearchAdminEMails.configFilePath = AppDataHelper.ProgramDataFolder(AppType.UserApplication, CompanyType.ObbenoSoftware, string.Concat(new string[4] { "Search(", TradableTypeExtension.ToTradableString(SearchTradableType.Option), "-", TradableTypeExtension.ToTradableString(SearchTradableType.Stock) }) + ")", "admin.dat");
		// EMails stays this empty list when the file is absent, cannot be read, or yields null.
		SearchAdminEMails.eMails = new List<string>();
		SearchAdminEMails.LoadConfigFile();
	}

	private static void LoadConfigFile() {
		if (!File.Exists(SearchAdminEMails.configFilePath)) {
			return;
		}
		try {
			object obj = default(object);
			// FileShare.ReadWrite lets the read go ahead while another handle has the file open
			// for writing.
			using (FileStream input = new FileStream(SearchAdminEMails.configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				using GZipStream input2 = new GZipStream(input, CompressionMode.Decompress, leaveOpen: false);
				using BinaryReader input3 = new BinaryReader(input2);
				obj = LoadSave.ReadObject<List<string>>(input3);
			}
			if (obj != null) {
				SearchAdminEMails.EMails = obj as List<string>;
			}
		} catch (Exception ex) {
			typeof(SearchAdminEMails).Logger().Error(ex);
		}
	}

	public static bool SaveConfigFile() {
		bool result;
		try {
			// FileMode.Create replaces any existing contents, using the gzip-over-binary layering
			// that LoadConfigFile reads.
			using (FileStream output = new FileStream(SearchAdminEMails.configFilePath, FileMode.Create)) {
				using GZipStream output2 = new GZipStream(output, CompressionMode.Compress, leaveOpen: false);
				using BinaryWriter output3 = new BinaryWriter(output2);
				LoadSave.WriteObject<List<string>>(output3, SearchAdminEMails.EMails);
			}
			// This is reached only after the writers are disposed, which flushes the compressed
			// data to the file.
			result = true;
		} catch (Exception exception) {
			typeof(SearchAdminEMails).Logger().Error(exception);
			result = false;
		}
		return result;
	}
}
