/*
 * Imports IR codes from an online GC IR database into a chosen device as buttons, keeps the import
 * progress bar current, toggles the GC connector inputs, opens the button named by a macro entry,
 * hides the external script editor message, and searches every device for buttons that nothing
 * references. The import downloads JSON through one WebClient and rewrites the module:connector
 * field of sendir codes. It writes buttons through xmlParser in two passes: buttons whose names
 * need no change go first, and renamed buttons go second so their duplicate checks can see what
 * the first pass added. The unused-button search walks all devices and their buttons through
 * xmlParser lookups and shows its report in a ViewResults window. Both long tasks call
 * Application.DoEvents inside their loops and poll a flag field, so a click on another control can
 * end them early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace TouchControl
{
	public partial class DeviceConfig : Form
	{
		//---------------------------------------------------------------------
		// Retrieve GC IR Database - IR code functions
		//---------------------------------------------------------------------
		private void btnRetrieveGCIRDBRetrieve_Click(object sender, EventArgs e)
		{
			// Any exception that the inner handlers don't catch lands in the outer catch with a
			// generic message. The cleanup after that catch then re-enables the inputs, so a
			// failed import never leaves the form locked.
			try
			{
				// The validation returns happen before any control is disabled, so skipping the
				// cleanup block at the end leaves nothing locked.
				if (cbRetrieveGCIRDBDevice.Text == "")
				{
					MessageBox.Show("Please select a device to import into.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				if (cbRetrieveGCIRDBDynamicModule.Checked)
				{
					if (txtRetrieveGCIRDBDynamicModule.Text == "")
					{
						MessageBox.Show("Please enter a dynamic module.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					// The dynamic text is used verbatim as the module part of each rewritten
					// sendir field, so it must be wrapped in percent signs, for example "%mod%".
					if (!txtRetrieveGCIRDBDynamicModule.Text.StartsWith("%") || !txtRetrieveGCIRDBDynamicModule.Text.EndsWith("%"))
					{
						MessageBox.Show("Dynamic module must be in the format \"%variable_name%\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}
				if (cbRetrieveGCIRDBDynamicConnector.Checked)
				{
					if (txtRetrieveGCIRDBDynamicConnector.Text == "")
					{
						MessageBox.Show("Please enter a dynamic connector.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
					if (!txtRetrieveGCIRDBDynamicConnector.Text.StartsWith("%") || !txtRetrieveGCIRDBDynamicConnector.Text.EndsWith("%"))
					{
						MessageBox.Show("Dynamic connector must be in the format \"%variable_name%\".", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return;
					}
				}

				// The import loops check this flag before each item. Clearing it while DoEvents
				// runs another event ends the import after the current item.
				doGCDBImport = true;
				btnRetrieveGCIRDBCancel.Text = "Stop";
				Cursor.Current = Cursors.WaitCursor;
				Application.DoEvents();

				progRetrieveGCIRDBProgress.Minimum = 0;
				progRetrieveGCIRDBProgress.Step = 1;

				// Every input that feeds the import is locked, because the DoEvents calls inside
				// the loops would otherwise let the user change the device, model, module or
				// connector partway through.
				lstRetrieveGCIRDBBrands.Enabled = false;
				lstRetrieveGCIRDBTypes.Enabled = false;
				lstRetrieveGCIRDBModels.Enabled = false;
				lstRetrieveGCIRDBFunctions.Enabled = false;
				cbRetrieveGCIRDBDevice.Enabled = false;
				cbRetrieveGCIRDBSelectAll.Enabled = false;
				cbRetrieveGCIRDBHost.Enabled = false;
				nudRetrieveGCIRDBModule.Enabled = false;
				nudRetrieveGCIRDBConnector.Enabled = false;
				txtRetrieveGCIRDBDynamicModule.Enabled = false;
				txtRetrieveGCIRDBDynamicConnector.Enabled = false;
				cbRetrieveGCIRDBDynamicModule.Enabled = false;
				cbRetrieveGCIRDBDynamicConnector.Enabled = false;
				btnRetrieveGCIRDBNormalize.Enabled = false;
				btnRetrieveGCIRDBRetrieve.Enabled = false;
				// These report strings are form fields that hold text from earlier runs, so they
				// are emptied here before the passes append to them.
				duplicateGCIRDBButtons = "";
				normalizedGCIRDBButtons = "";
				initializeNormalize();

				currentGCIRDBButtons = new List<string>();

				// log in
				if (GCIRDBApiKey == null || GCIRDBApiKey.Length > 0)
				{
					// Every request URL below passes GCIRDBApiKey as its apikey query value, so
					// the login runs before the first download.
					gcAPILogin();
				}

				// If no functions are checked, nothing is downloaded and control falls straight
				// through to the cleanup.
				if (lstRetrieveGCIRDBFunctions.CheckedItems.Count > 0)
				{
					bool getAll = false;

					// When every listed function is checked, one codeset request replaces one
					// request per function.
					if (lstRetrieveGCIRDBFunctions.Items.Count > 0 && (lstRetrieveGCIRDBFunctions.CheckedItems.Count == lstRetrieveGCIRDBFunctions.Items.Count))
					{
						getAll = true;
					}

					// A single client with a JSON content-type header is reused for every request
					// in this run.
					WebClient wc                        = new WebClient();
					wc.Headers["Content-type"]          = "application/json";

					// get all the selected codes for this device
					List<GCIRDBCode> codes              = null;
					// Codes whose normalized name differs from their function name are collected
					// here and imported only after the direct pass.
					List<GCIRDBCode> normalizeOnlyCodes = new List<GCIRDBCode>();
					GCIRDBCode code                     = null;
					bool loadSuccess                    = false;

					// use a single webclient for all download
					if (getAll)
					{
						MemoryStream stream         = null;
						DataContractJsonSerializer s;
						bool retriedLogin           = false;
						
						try
						{
							// The loop ends on a non-empty result, on a second empty result, or on
							// a WebException.
							while (!loadSuccess)
							{
								try
								{
									// The request has the form base +
									// "codesets/{model}?output=direct&apikey={key}", with the
									// model id first passed through cleanGCIRDBString.
									stream = new MemoryStream(wc.DownloadData(GCIRDBBaseUrl + "codesets/" + cleanGCIRDBString(selectedGCIRDBModelID) + "?output=direct&apikey=" + GCIRDBApiKey));
									s      = new DataContractJsonSerializer(typeof(List<GCIRDBCode>));
									codes  = (List<GCIRDBCode>)s.ReadObject(stream);
									
									// An empty or missing codeset triggers one new login and another
									// request; a second empty result ends the loop.
									if (codes == null || codes.Count == 0)
									{
										loadSuccess = false;
										if (retriedLogin)
										{
											break;
										}
										retriedLogin = true;
										gcAPILogin();
									}
									else
									{
										loadSuccess = true;
									}
								}
								catch (WebException webEx)
								{
									MessageBox.Show("Error attempting to access online IR code database: " + webEx.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									break;
								}
							}

							// codes stays null only when the first download throws a WebException.
							// A list that is empty after the retry is not null, so it reaches the
							// import and reports "0 buttons imported".
							if (codes != null)
							{
								string notFound                       = "";
								int newCount                          = 0;
								// The bar's range is the number of downloaded codes. Codes that
								// are skipped or deferred still count toward the maximum.
								progRetrieveGCIRDBProgress.Value      = 0;
								progRetrieveGCIRDBProgress.Maximum    = codes.Count;
								pnlRetrieveGCIRDBProgress.BringToFront();
								pnlRetrieveGCIRDBProgress.Visible     = true;
								lblRetrieveGCIRDBProgress.Text        = "0/" + codes.Count;
								Application.DoEvents();

								foreach (GCIRDBCode c in codes)
								{
									if (!doGCDBImport)
									{
										break;
									}
									// normalizeButtonName splits the codes three ways. A null
									// result skips the code without any report. A name that
									// differs from Function defers the code to the second pass. An
									// unchanged name is imported right away.
									string normalizedName = normalizeButtonName(c.Function);

									if (normalizedName != null)
									{
										if (normalizedName != null && normalizedName != c.Function)
										{
											c.NormalizedName = normalizedName;
											normalizeOnlyCodes.Add(c);
										}
										else
										{
											string code1 = c.Code1;
											string newCode = "";

											// check for dynamic name and connector
											if (code1.ToLower().StartsWith("sendir"))
											{
												string[] codeSplit = code1.Split(',');
												for (int i = 0; i < codeSplit.Length; i++)
												{
													if (codeSplit[i].Contains(":"))
													{
														newCode += (cbRetrieveGCIRDBDynamicModule.Checked ? txtRetrieveGCIRDBDynamicModule.Text : nudRetrieveGCIRDBModule.Value.ToString()) + ":" + (cbRetrieveGCIRDBDynamicConnector.Checked ? txtRetrieveGCIRDBDynamicConnector.Text : nudRetrieveGCIRDBConnector.Value.ToString());
													}
													else
													{
														newCode += codeSplit[i];
													}

													// add comma back
													if (i < (codeSplit.Length - 1))
													{
														newCode += ",";
													}
												}
											}

											// if there is no dynamic code, just load in the raw code
											if (newCode.Length == 0)
											{
												newCode = code1;
											}

											// This branch fails only when Code1 itself is empty,
											// and then the function is listed as not found.
											if (newCode != null && newCode.Length > 0)
											{
												if (normalizedName != null)
												{
													string commandToLoad = newCode;
													// The three characters backslash, slash, r are
													// appended unless the command already ends with
													// them, so they are never doubled.
													if (!commandToLoad.EndsWith("\\/r"))
													{
														commandToLoad += "\\/r";
													}
													string commandType = "gc";
													string deviceToLoad = "";
													string autorepeat = "0";
													string prevtranstime = "0";

													// The button is created first with type "gc" and
													// zero repeat and transition values. A second call
													// then stores its command text, the host chosen in
													// cbRetrieveGCIRDBHost and the same type.
													xmlParser.XmlAddButton(cbRetrieveGCIRDBDevice.Text, normalizedName, commandType, deviceToLoad, prevtranstime, autorepeat, null, null, null, null);
													xmlParser.XmlUpdateButtonEtCommand(cbRetrieveGCIRDBDevice.Text, normalizedName, commandToLoad, cbRetrieveGCIRDBHost.Text, "", "", commandType);
													newCount++;
													// The running count drives both the label, as in
													// "5/40", and the bar value.
													updateGCIRDBImportProgress(newCount + "/" + codes.Count, newCount);
													Application.DoEvents();
												}
											}
											else
											{
												notFound += (c.Function + "\r\n");
											}
										}
									}
								}

								// Normalized only buttons
								if (normalizeOnlyCodes.Count > 0)
								{
									// Deferred codes run after every direct import, so the
									// existence checks below also see buttons added in this click.
									foreach (GCIRDBCode c in normalizeOnlyCodes)
									{
										if (!doGCDBImport)
										{
											break;
										}
										// For example, take "PWR ON" normalized to "Power On". If
										// both names already exist, the code is skipped and listed
										// as a duplicate. If only "Power On" exists, it is
										// imported as "PWR ON". If neither exists, it is imported
										// as "Power On".
										if (xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, c.NormalizedName))
										{
											// skip duplicates
											if (xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, c.Function))
											{
												duplicateGCIRDBButtons += (c.Function + "\r\n");
												continue;
											}
											else
											{
												// no duplicates, import as the original function name
												c.NormalizedName = c.Function;
											}
										}

										string code1 = c.Code1;
										string newCode2 = "";

										// check for dynamic name and connector
										if (code1.ToLower().StartsWith("sendir"))
										{
											string[] codeSplit = code1.Split(',');
											for (int i = 0; i < codeSplit.Length; i++)
											{
												if (codeSplit[i].Contains(":"))
												{
													newCode2 += (cbRetrieveGCIRDBDynamicModule.Checked ? txtRetrieveGCIRDBDynamicModule.Text : nudRetrieveGCIRDBModule.Value.ToString()) + ":" + (cbRetrieveGCIRDBDynamicConnector.Checked ? txtRetrieveGCIRDBDynamicConnector.Text : nudRetrieveGCIRDBConnector.Value.ToString());
												}
												else
												{
													newCode2 += codeSplit[i];
												}

												// add comma back
												if (i < (codeSplit.Length - 1))
												{
													newCode2 += ",";
												}
											}
										}

										// if there is no dynamic code, just load in the raw code
										if (newCode2.Length == 0)
										{
											newCode2 = code1;
										}

										if (newCode2 != null && newCode2.Length > 0)
										{
											string commandToLoad2 = newCode2;
											if (!commandToLoad2.EndsWith("\\/r"))
											{
												commandToLoad2 += "\\/r";
											}
											string commandType2 = "gc";
											string deviceToLoad2 = "";
											string autorepeat2 = "0";
											string prevtranstime2 = "0";

											xmlParser.XmlAddButton(cbRetrieveGCIRDBDevice.Text, c.NormalizedName, commandType2, deviceToLoad2, prevtranstime2, autorepeat2, null, null, null, null);
											xmlParser.XmlUpdateButtonEtCommand(cbRetrieveGCIRDBDevice.Text, c.NormalizedName, commandToLoad2, cbRetrieveGCIRDBHost.Text, "", "", commandType2);
											newCount++;
											updateGCIRDBImportProgress(newCount + "/" + codes.Count, newCount);
											// Each imported deferred code adds a "Function = Name"
											// line. When a code fell back to its original name,
											// both sides of the line match.
											normalizedGCIRDBButtons += (c.Function + " = " + c.NormalizedName + "\r\n");
											Application.DoEvents();
										}
									}
								}

								// Display normalized button list
								if (normalizedGCIRDBButtons.Length > 0)
								{
									// A separate non-modal window opens for each non-empty report,
									// and the count message box follows them.
									ViewResults vr = new ViewResults();
									vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nThe following buttons names were normalized:\r\n\r\n" + normalizedGCIRDBButtons);
									vr.setTitle("Normalize");
									vr.Show();
								}

								// Display duplicate button list
								if (duplicateGCIRDBButtons.Length > 0)
								{
									ViewResults vr = new ViewResults();
									vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nThe following duplicate buttons were skipped:\r\n\r\n" + duplicateGCIRDBButtons);
									vr.setTitle("Duplicate");
									vr.Show();
								}

								// Display not found button list
								if (notFound.Length > 0)
								{
									ViewResults vr = new ViewResults();
									vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nCodes were not found for the following functions:\r\n\r\n" + notFound);
									vr.setTitle("Not Found");
									vr.Show();
								}

								MessageBox.Show(newCount + " buttons imported.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							else
							{
								MessageBox.Show("Sorry, no codes found for these functions.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
						catch (Exception eRefresh)
						{
							// Exceptions raised by deserialization or by the XML writes end up
							// here. A message containing "not found" is reported as missing codes,
							// and any other message is shown as an error.
							if (eRefresh.Message.ToLower().Contains("not found"))
							{
								MessageBox.Show("Sorry, no codes found for these functions.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							else
							{
								MessageBox.Show("Error: " + eRefresh.Message, "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							}
						}
					}
					else
					{
						// import selected individually
						while (!loadSuccess)
						{
							// This loop sets loadSuccess at the end of its body, so the body runs
							// exactly once per click.
							string notFound                            = "";
							int newCount2                              = 0;
							progRetrieveGCIRDBProgress.Value           = 0;
							// The maximum is the number of checked functions. Deferred imports add
							// to the same counter, so the total covers both passes.
							progRetrieveGCIRDBProgress.Maximum         = lstRetrieveGCIRDBFunctions.CheckedItems.Count;
							pnlRetrieveGCIRDBProgress.BringToFront();
							pnlRetrieveGCIRDBProgress.Visible          = true;
							string totalCount                          = lstRetrieveGCIRDBFunctions.CheckedItems.Count.ToString();
							lblRetrieveGCIRDBProgress.Text             = "0/" + totalCount;
							Application.DoEvents();
							
							foreach (ListViewItem item in lstRetrieveGCIRDBFunctions.CheckedItems)
							{
								if (!doGCDBImport)
								{
									break;
								}
								string buttonName = "";

								try
								{
									buttonName = item.Text;

									MemoryStream stream = null;
									code                = null;
									// At most two requests are made per function. The second is
									// sent only after a fresh login, when the first reply has
									// Status "failure" and Code 2.
									for (int attempt = 0; attempt < 2; attempt++)
									{
										try
										{
											// The request has the form base +
											// "codesets/{model}/functions/{function}/codes?output=direct&apikey={key}",
											// with both ids passed through cleanGCIRDBString.
											stream              = new MemoryStream(wc.DownloadData(GCIRDBBaseUrl + "codesets/" + cleanGCIRDBString(selectedGCIRDBModelID) + "/functions/" + cleanGCIRDBString(item.Text) + "/codes?output=direct&apikey=" + GCIRDBApiKey));
											DataContractJsonSerializer s = new DataContractJsonSerializer(typeof (GCIRDBCode));
											code                         = (GCIRDBCode) s.ReadObject(stream);
										}
										catch (WebException webEx)
										{
											// After a network error, code is either still null or
											// holds the failure reply from the first attempt, so
											// the check below lists the function as not found.
											MessageBox.Show("Error attempting to access online IR code database: " + webEx.Message + " Please try again later.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
											break;
										}
										// log back in, if an error, and ask once more
										if (attempt == 0 && code != null && code.Status == "failure" && code.Code == 2)
										{
											gcAPILogin();
											continue;
										}
										break;
									}

									// check for failure, when a code isn't found
									if (code == null || (code.Status != null && (code.Status == "failure" && code.Code == 2)))
									{
										loadSuccess = false;
										notFound += (buttonName + "\r\n");
										continue;
									}
									else
									{
										loadSuccess = true;
									}

									// This uses the same three-way split as the get-all pass: null
									// skips the code, a different name defers it, and an unchanged
									// name imports it now.
									string normalizedName = normalizeButtonName(code.Function);

									if (normalizedName == null)
									{
										continue;
									}
									else if (normalizedName != null && normalizedName != code.Function)
									{
										code.NormalizedName = normalizedName;
										normalizeOnlyCodes.Add(code);
										continue;
									}
									else
									{
										// no normalization
										item.Checked = false; // uncheck

										string code1  = code.Code1;
										string newCode = "";

										// check for dynamic name and connector
										if (code != null && code1.ToLower().StartsWith("sendir"))
										{
											string[] codeSplit = code1.Split(',');
											for (int i = 0; i < codeSplit.Length; i++)
											{
												if (codeSplit[i].Contains(":"))
												{
													newCode += (cbRetrieveGCIRDBDynamicModule.Checked ? txtRetrieveGCIRDBDynamicModule.Text : nudRetrieveGCIRDBModule.Value.ToString()) + ":" + (cbRetrieveGCIRDBDynamicConnector.Checked ? txtRetrieveGCIRDBDynamicConnector.Text : nudRetrieveGCIRDBConnector.Value.ToString());
												}
												else
												{
													newCode += codeSplit[i];
												}

												// add comma back
												if (i < (codeSplit.Length - 1))
												{
													newCode += ",";
												}
											}
										}

										// if there is no dynamic code, just load in the raw code
										if (newCode.Length == 0)
										{
											newCode = code1;
										}

										if (newCode != null && newCode.Length > 0)
										{
											if (normalizedName != null)
											{
												string commandToLoad = newCode;
												if (!commandToLoad.EndsWith("\\/r"))
												{
													commandToLoad += "\\/r";
												}
												string commandType            = "gc";
												string deviceToLoad           = "";
												string autorepeat             = "0";
												string prevtranstime          = "0";

												xmlParser.XmlAddButton(cbRetrieveGCIRDBDevice.Text, normalizedName, commandType, deviceToLoad, prevtranstime, autorepeat, null, null, null, null);
												xmlParser.XmlUpdateButtonEtCommand(cbRetrieveGCIRDBDevice.Text, normalizedName, commandToLoad, cbRetrieveGCIRDBHost.Text, "", "", commandType);
												newCount2++;
												updateGCIRDBImportProgress(newCount2 + "/" + totalCount, newCount2);
												Application.DoEvents();
											}
										}
										else
										{
											notFound += (buttonName + "\r\n");
										}
									}
								}
								catch (Exception eRefresh)
								{
									// Only exceptions whose message contains "not found" add the
									// function to the report. Any other exception skips that item
									// without a message.
									if (eRefresh.Message.ToLower().Contains("not found"))
									{
										notFound += (buttonName + "\r\n");
									}
								}
							}

							// Normalized only buttons
							if (normalizeOnlyCodes.Count > 0)
							{
								// This second pass matches the get-all version, except that it
								// reports progress against the checked-item total.
								foreach (GCIRDBCode c in normalizeOnlyCodes)
								{
									if (!doGCDBImport)
									{
										break;
									}
									if (xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, c.NormalizedName))
									{
										// skip duplicates
										if (xmlParser.XmlButtonExistsInDevice(cbRetrieveGCIRDBDevice.Text, c.Function))
										{
											duplicateGCIRDBButtons += (c.Function + "\r\n");
											continue;
										}
										else
										{
											// no duplicates, import as the original function name
											c.NormalizedName = c.Function;
										}
									}

									string code1  = c.Code1;
									string newCode = "";

									// check for dynamic name and connector
									if (code1.ToLower().StartsWith("sendir"))
									{
										string[] codeSplit = code1.Split(',');
										for (int i = 0; i < codeSplit.Length; i++)
										{
											if (codeSplit[i].Contains(":"))
											{
												newCode += (cbRetrieveGCIRDBDynamicModule.Checked ? txtRetrieveGCIRDBDynamicModule.Text : nudRetrieveGCIRDBModule.Value.ToString()) + ":" + (cbRetrieveGCIRDBDynamicConnector.Checked ? txtRetrieveGCIRDBDynamicConnector.Text : nudRetrieveGCIRDBConnector.Value.ToString());
											}
											else
											{
												newCode += codeSplit[i];
											}

											// add comma back
											if (i < (codeSplit.Length - 1))
											{
												newCode += ",";
											}
										}
									}

									// if there is no dynamic code, just load in the raw code
									if (newCode.Length == 0)
									{
										newCode = code1;
									}

									if (newCode != null && newCode.Length > 0)
									{
										string commandToLoad = newCode;
										if (!commandToLoad.EndsWith("\\/r"))
										{
											commandToLoad += "\\/r";
										}
										string commandType            = "gc";
										string deviceToLoad           = "";
										string autorepeat             = "0";
										string prevtranstime          = "0";

										xmlParser.XmlAddButton(cbRetrieveGCIRDBDevice.Text, c.NormalizedName, commandType, deviceToLoad, prevtranstime, autorepeat, null, null, null, null);
										xmlParser.XmlUpdateButtonEtCommand(cbRetrieveGCIRDBDevice.Text, c.NormalizedName, commandToLoad, cbRetrieveGCIRDBHost.Text, "", "", commandType);
										newCount2++;
										updateGCIRDBImportProgress(newCount2 + "/" + totalCount, newCount2);
										normalizedGCIRDBButtons += (c.Function + " = " + c.NormalizedName + "\r\n");
										Application.DoEvents();
									}
								}
							}

							// Display normalized button list
							if (normalizedGCIRDBButtons.Length > 0)
							{
								ViewResults vr = new ViewResults();
								vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nThe following buttons names were normalized:\r\n\r\n" + normalizedGCIRDBButtons);
								vr.setTitle("Normalize");
								vr.Show();
							}

							// Display duplicate button list
							if (duplicateGCIRDBButtons.Length > 0)
							{
								ViewResults vr = new ViewResults();
								vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nThe following duplicate buttons were skipped:\r\n\r\n" + duplicateGCIRDBButtons);
								vr.setTitle("Duplicate");
								vr.Show();
							}

							// Display not found button list
							if (notFound.Length > 0)
							{
								ViewResults vr = new ViewResults();
								vr.setResults("Device: " + cbRetrieveGCIRDBDevice.Text + "\r\n\r\nCodes were not found for the following functions:\r\n\r\n" + notFound);
								vr.setTitle("Not Found");
								vr.Show();
							}

							MessageBox.Show(newCount2 + " buttons imported.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
							loadSuccess = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error performing import: " + ex.Message + "\n\nPlease try again. If you continue to receive this error, please contact support.", "TouchControl Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// The cleanup runs after both a finished import and a caught error, and it undoes the
			// locking done at the start.
			Cursor.Current   = Cursors.Default;
			lblRetrieveGCIRDBProgress.Text = "";
			pnlRetrieveGCIRDBProgress.Visible = false;

			cbRetrieveGCIRDBSelectAll.Checked = false;

			// Every item is unchecked, including those left checked because they were deferred or
			// not found.
			if (lstRetrieveGCIRDBFunctions.CheckedItems.Count > 0)
			{
				foreach (ListViewItem item in lstRetrieveGCIRDBFunctions.Items)
				{
					item.Checked = false;
				}
			}

			lstRetrieveGCIRDBBrands.Enabled         = true;
			lstRetrieveGCIRDBTypes.Enabled          = true;
			lstRetrieveGCIRDBModels.Enabled         = true;
			lstRetrieveGCIRDBFunctions.Enabled      = true;
			cbRetrieveGCIRDBSelectAll.Enabled       = true;
			cbRetrieveGCIRDBDevice.Enabled          = true;
			cbRetrieveGCIRDBHost.Enabled            = true;
			nudRetrieveGCIRDBModule.Enabled         = true;
			nudRetrieveGCIRDBConnector.Enabled      = true;
			txtRetrieveGCIRDBDynamicModule.Enabled    = true;
			txtRetrieveGCIRDBDynamicConnector.Enabled = true;
			cbRetrieveGCIRDBDynamicModule.Enabled   = true;
			cbRetrieveGCIRDBDynamicConnector.Enabled = true;
			btnRetrieveGCIRDBNormalize.Enabled      = true;
			// After a run, Retrieve stays disabled and the cancel button reads "Done", while every
			// other input is enabled again.
			btnRetrieveGCIRDBRetrieve.Enabled       = false;
			btnRetrieveGCIRDBCancel.Text            = "Done";

			// Clearing the flag here means that nothing still reading it treats the import as
			// running.
			doGCDBImport = false;
		}

		internal void updateGCIRDBImportProgress(string message, int value)
		{
			// The guard keeps value + 1 within Maximum, since setting ProgressBar.Value above
			// Maximum throws ArgumentOutOfRangeException. With Maximum 10 and a value of 10, only
			// the plain assignment runs.
			if (value < progRetrieveGCIRDBProgress.Maximum)
			{
				progRetrieveGCIRDBProgress.Value = (value + 1);
			}
			progRetrieveGCIRDBProgress.Value = value;
			Application.DoEvents();
			// Passing null updates the bar and leaves the label text unchanged.
			if (message != null)
			{
				lblRetrieveGCIRDBProgress.Text = message;
			}
			Application.DoEvents();
		}

		//---------------------------------------------------------------------
		// Update Configuration - Replace All
		//---------------------------------------------------------------------
		private void updateConfigurationReplaceAllToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		//---------------------------------------------------------------------
		// Replace All - Global Cache Connector
		//---------------------------------------------------------------------
		private void rbSetGCConnectorValue_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio handlers recompute both controls from the two radios' states. The numeric
			// connector is editable only in value mode, and the text connector only in dynamic
			// mode.
			nudReplaceGCConnector.Enabled = rbSetGCConnectorValue.Checked;
			txtReplaceGCConnector.Enabled   = rbSetGCConnectorDynamic.Checked;
		}

		private void rbSetGCConnectorDynamic_CheckedChanged(object sender, EventArgs e)
		{
			nudReplaceGCConnector.Enabled = rbSetGCConnectorValue.Checked;
			txtReplaceGCConnector.Enabled   = rbSetGCConnectorDynamic.Checked;
		}

		//---------------------------------------------------------------------
		// Macro button dblClick
		//---------------------------------------------------------------------
		private void lstIncludedMacroButtons_DoubleClick(object sender, EventArgs e)
		{
			// Only entries of the form "Button [Device]" are handled. A double-click on any other
			// entry does nothing.
			if (lstIncludedMacroButtons.SelectedItems.Count > 0 && 
				lstIncludedMacroButtons.SelectedItems[0].Text.Contains("[") && 
				lstIncludedMacroButtons.SelectedItems[0].Text.Contains("]"))
			{
				string buttonAndDevice = lstIncludedMacroButtons.SelectedItems[0].Text;
				// For "Power [TV]", the text before '[' trimmed gives "Power". The text after '['
				// is "TV]", which trimmed and stripped of ']' gives "TV".
				string buttonName      = buttonAndDevice.Substring(0, buttonAndDevice.IndexOf('[')).Trim();
				string deviceName      = buttonAndDevice.Substring(buttonAndDevice.IndexOf('[') + 1).Trim().TrimEnd(']');

				// The button editor is reloaded only when the entry names a different button or
				// device from the one already open.
				if (buttonName != currentConfigureButton || deviceName != currentConfigureDevice)
				{
					configureButton(deviceName, buttonName, true);
				}
			}
		}

		//---------------------------------------------------------------------
		// External Macro Editor
		//---------------------------------------------------------------------
		private void btnCloseExternalScriptEditorMessage_Click(object sender, EventArgs e)
		{
			pnlExternalScriptEditorMessage.Visible = false;
			pnlExternalScriptEditorMessage.SendToBack();
		}

		//---------------------------------------------------------------------
		// Find Unused Buttons
		//---------------------------------------------------------------------
		private void findUnusedButtonsToolStripMenuItem_Click(object sender, EventArgs e)
		{
		    // An open designer is closed first. An undocked designer is closed directly, while a
		    // docked one is toggled off through the layout button's handler.
		    if (designerVisible)
		    {
		        if (Properties.Settings.Default.UndockDesigner)
		        {
		            designer.Close(true);
		        }
		        else
		        {
		            btnDesignLayout_Click(null, null);
		        }
		    }

			// The main panel and the menu are disabled so that only the search panel takes input.
			// Direct mode is selected by default each time.
			pnlMain.Enabled                     = false;
			menuStrip1.Enabled                  = false;
			btnFindUnusedButtons.Enabled        = true;
			btnCancelFindUnusedButtons.Enabled  = true;
			rbFindUnusedButtonsDirect.Enabled   = true;
			rbFindUnusedButtonsRecursive.Enabled = true;
			rbFindUnusedButtonsDirect.Checked   = true;
			pnlFindUnusedButtons.BringToFront();
			pnlFindUnusedButtons.Visible        = true;
			btnFindUnusedButtons.Focus();
		}

		private void btnFindUnusedButtons_Click(object sender, EventArgs e)
		{
			// The cancel flag is reset so that a cancel from an earlier search doesn't stop this
			// one at once.
			shouldCancelFindUnusedButtons       = false;
			btnFindUnusedButtons.Enabled        = false;
			btnCancelFindUnusedButtons.Enabled  = true;
			rbFindUnusedButtonsDirect.Enabled   = false;
			rbFindUnusedButtonsRecursive.Enabled = false;

			StringBuilder list = new StringBuilder();
			DateTime d         = DateTime.Now;
			d.ToShortTimeString();
			list               = new StringBuilder();
			// Each device entry is a string array with the device name at index 0.
			ArrayList devices  = xmlParser.XmlLoadAllDevices(false);
			int count          = 0;

			// loop through all devices for searching for buttons
			foreach (string[] d2 in devices)
			{
				if (shouldCancelFindUnusedButtons) break;

				// skip activities
				if (!d2[0].ToLower().StartsWith("import_"))
				{
					Cursor.Current            = Cursors.WaitCursor;
					lblUnusedButtonsProgress.Text = "Searching device: " + d2[0] + "...";
					Application.DoEvents();

					int totalUnused           = 0;
					ArrayList buttons         = xmlParser.XmlLoadAllDeviceButtons(d2[0], 0);

					// loop through each button for this device
					foreach (string[] b2 in buttons)
					{
						Cursor.Current        = Cursors.WaitCursor;
						Application.DoEvents();

						if (shouldCancelFindUnusedButtons) break;

						// first check if any acitivites use the button directly
						if (!xmlParser.XmlDeviceButtonExistsInAnyActivity(b2[0], d2[0]))
						{
							bool isComposite = false;
							bool isParent    = false;
							string compositeList    = "";

							// check for composite buttons first, if there are any 
							// then we don't need to check directly
							if (!xmlParser.XmlButtonExistsInAnyMacro(b2[0] + " [" + d2[0] + "]", rbFindUnusedButtonsRecursive.Checked, ref isComposite, ref compositeList))
							{
								// check in gp slides and spins
								string deviceButtonPair = d2[0] + "^" + b2[0];
								if (!xmlParser.XmlButtonExistsInAnyGPSlideSpin(deviceButtonPair, rbFindUnusedButtonsRecursive.Checked, ref isParent, ref compositeList))
								{
									// found an unreferenced button, so add to the list
									if (totalUnused == 0)
									{
										list.Append("Device: " + d2[0] + "\r\n");
									}

									// In recursive mode, "* " marks a button held only by an
									// unused composite or parent container. Other lines get three
									// spaces so the names line up.
									if (rbFindUnusedButtonsRecursive.Checked)
									{
										if (isComposite || isParent)
										{
											list.Append("* ");
										}
										else
										{
											list.Append("   ");
										}
									}
									else
									{
										list.Append("   ");
									}

									list.Append(b2[0] + "\r\n");
									totalUnused++;
									count++;

									// include the list of parents
									if (compositeList.Length > 0)
									{
										list.Append(compositeList);
									}
								}
							}
						}
					}

					// add carriage return between sections
					if (totalUnused > 0)
					{
						list.Append("\r\n");
					}
				}
			}

			d = DateTime.Now;
			d.ToShortTimeString();
			// The total counts unused buttons across all devices searched. In recursive mode a
			// legend for the markers follows it.
			list.Append("Total unused: " + count + "\r\n");
			if (rbFindUnusedButtonsRecursive.Checked)
			{
				list.Append("\r\n* = composite container(s) not in use\r\n");
				list.Append(">> = composite container [type]\r\n");
			}
			// A cancelled search still shows what it found before it stopped, followed by a
			// "Cancelled" line.
			if (shouldCancelFindUnusedButtons)
			{
				list.Append("\r\nCancelled\r\n");
			}
			// The form is restored before the report window opens, and the cancel flag is reset
			// for the next search.
			lblUnusedButtonsProgress.Text   = "";
			Cursor.Current = Cursors.Default;
			pnlMain.Enabled                  = true;
			menuStrip1.Enabled               = true;
			pnlFindUnusedButtons.Visible         = false;
			pnlFindUnusedButtons.SendToBack();
			btnFindUnusedButtons.Enabled       = true;
			btnCancelFindUnusedButtons.Enabled = true;
			rbFindUnusedButtonsDirect.Enabled = true;
			rbFindUnusedButtonsRecursive.Enabled = true;
			shouldCancelFindUnusedButtons     = false;

			// show the results
			ViewResults vr = new ViewResults();
			vr.setResults(list.ToString());
			vr.setTitle("Unused Buttons");
			vr.Show();
		}

		private void btnCancelFindUnusedButtons_Click(object sender, EventArgs e)
		{
			// The search loops call DoEvents, so this click can run during a search. The loops
			// then stop at their next flag check, and the form is restored here right away.
			shouldCancelFindUnusedButtons    = true;
			pnlMain.Enabled                    = true;
			menuStrip1.Enabled                 = true;
			pnlFindUnusedButtons.Visible         = false;
			pnlFindUnusedButtons.SendToBack();
			btnFindUnusedButtons.Enabled        = true;
			btnCancelFindUnusedButtons.Enabled  = true;
			rbFindUnusedButtonsDirect.Enabled   = true;
			rbFindUnusedButtonsRecursive.Enabled = true;
		}
	}
}
