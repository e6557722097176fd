/*
 * Registers the "mio" command, which reads the MIO mapping from the system and loads it, with the
 * system's switch and function definitions, into the ESM editor's data context. It then shows one
 * ESM page. The set and clear subcommands work through the editor's own properties, chosen by
 * reflection, so the editor's rules decide the result. A PropertyChanged handler marks the context
 * as changed when a FunctionPos property changes. Only then is the context cleaned, unmapped
 * inputs dropped and the mapping written back before it is shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using belviVel;
using Jalvetia.Obvono.Core.Comm;
using Jalvetia.Obvono.Core.Comm.Can;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.DataModel.Mio;
using Jalvetia.Obvono.Core.DataModel.SeatConfiguration;
using Jalvetia.Obvono.Core.Logic;

namespace Obvono.App
{
    /// <summary>
    /// The MIO mapping and its ESM switch editor (EsmSupportDataContext) on the connected
    /// system's mapping and meta definitions.
    /// </summary>
    public static class MioCommands
    {
        public static void Register(Shell shell)
        {
            const string usage = "mio [<page>] | mio set <page> <button> <function> [<button> <function> ...] | mio clear <page> <button>";
            shell.Register("mio", usage, "the MIO mapping and ESM page (buttons 0-7); set maps ESM functions (name or GUID) to buttons, clear clears a button; both write the mapping", args =>
            {
                SystemModel system = shell.RequireSystem();
                IGobexHandler gobex = shell.RequireGobex();
                MappedIoConfig config = SeatCommands.ReadMioMapping(gobex);
                // Both mapping properties get the same config.mappedIo list, so edits made through
                // the context change the config that is written later. The device list comes from
                // the CAN topology when gobex is a CanAccess, else from the Bluetooth devices,
                // else it is empty.
                var context = new EsmSupportDataContext
                {
                    MioMappingData = config.mappedIo,
                    MioMappedIoConfig = config.mappedIo,
                    DeviceDataList = ((gobex as CanAccess)?.TopoDevices ?? shell.Bluetooth?.Devices ?? new List<X1NetTopoDevice>()).Cast<X1TopoDevice>().ToList(),
                    MioSwitchData = system.Root.SwitchDefinitions,
                    MioCombinedFunctionData = system.Root.CombinedFunctionDefinitions,
                    MioFunctionData = system.Root.FunctionDefinitions
                };
                // The mappings are resolved before the page count and the page selection below
                // read EsmSwitchConfiguration.
                context.ResolveMappings();
                bool change = args.Length > 0 && (args[0] == "set" || args[0] == "clear");
                // Without set or clear, at most one argument, the page, is allowed.
                if (args.Length > 0 && !change && args.Length != 1) throw new ArgumentException("Usage: " + usage);
                // With no arguments page 0 is shown. For set and clear the page follows the
                // subcommand at index 1.
                string pageText = args.Length == 0 ? "0" : Shell.Arg(args, change ? 1 : 0, usage);
                // Integer division drops a partial page, so switches past the last full page
                // cannot be selected. With no full page, pages is 0 and every page is refused.
                int pages = context.EsmSwitchConfiguration.Count / EsmSupportDataContext.ButtonsInPage;
                if (!int.TryParse(pageText, out int page) || page < 0 || page >= pages) throw new ArgumentException(string.Format("No ESM page {0}; there are {1}.", pageText, pages));
                context.SelectedPage = page;
                // The handler is added after the page is selected, so only the changes made by set
                // or clear below count. The |= keeps the flag true once it has been set.
                context.PropertyChanged += (sender, e) => context.IsSaveEsmConfigEnabled |= e.PropertyName.StartsWith("FunctionPos");
                if (change && args[0] == "set")
                {
                    // set needs button/function pairs after the page, so the argument count is
                    // even and at least 4. For example, "set 0 3 Horn" is 4 arguments.
                    if (args.Length < 4 || args.Length % 2 != 0) throw new ArgumentException("Usage: " + usage);
                    for (int i = 2; i < args.Length; i += 2)
                    {
                        // Function throws for an unknown name before the property is set, so pairs
                        // before the bad one are already applied to the context but not written.
                        ButtonProperty(args[i]).SetValue(context, Function(context, args[i + 1]));
                    }
                }
                else if (change)
                {
                    // Called only to check the button text; the property it returns is not used.
                    ButtonProperty(Shell.Arg(args, 2, usage));
                    // the selection starts at button 0; no selection first, so that selecting
                    // button 0 clears it too
                    context.SelectedSwitch = -1;
                    // The switch index counts across pages. For example, with 8 buttons per page,
                    // page 1 button 2 selects switch 10.
                    context.SelectedSwitch = page * EsmSupportDataContext.ButtonsInPage + int.Parse(args[2]);
                }
                if (context.IsSaveEsmConfigEnabled)
                {
                    context.CleanUp();
                    // Inputs left without a function (GUID 0) are removed before the config is
                    // written.
                    config.mappedIo.RemoveAll(mapped => mapped.FunctionGuid == 0);
                    // The async write is waited on synchronously. Any response other than
                    // Successful throws, and nothing is shown.
                    SystemWritingResponse response = gobex.DoWriteMioConfigAsync(config).GetAwaiter().GetResult();
                    if (response != SystemWritingResponse.Successful) throw new IOException("The MIO mapping could not be written to the system: " + response);
                    Startup.Info("MIO mapping written ({0} inputs)", config.mappedIo.Count);
                }
                Show(shell.Output, config, context, page, pages);
            });
        }

        private static void Show(TextWriter output, MappedIoConfig config, EsmSupportDataContext context, int page, int pages)
        {
            // Only inputs that carry a function are listed, matching what is written.
            List<MappedIo> mappedInputs = config.mappedIo.Where(mapped => mapped.FunctionGuid != 0).ToList();
            output.WriteLine("MIO mapping: {0} inputs", mappedInputs.Count);
            foreach (MappedIo mapped in mappedInputs)
            {
                output.WriteLine("  input 0x{0:X8} of device 0x{1:X8}: {2}", mapped.inputId, mapped.deciveId, Name(mapped.functionId));
            }
            output.WriteLine("ESM page {0} of {1} (functions: {2})", page, pages, string.Join(", ", context.EsmFunctionData.Select(function => Name(function.Guid))));
            for (int button = 0; button < EsmSupportDataContext.ButtonsInPage; button++)
            {
                var function = (FunctionDefinition)ButtonProperty(button.ToString()).GetValue(context);
                // Buttons n and n+4 share IsSimplePos(n % 4), and a button is marked combined when
                // that flag is false.
                bool combined = !(bool)typeof(EsmSupportDataContext).GetProperty("IsSimplePos" + button % 4).GetValue(context);
                // The switch GUID is taken at the same page-relative index used to select a
                // switch.
                output.WriteLine("  button {0} (switch 0x{1:X8}): {2}{3}", button, context.EsmSwitchConfiguration[page * EsmSupportDataContext.ButtonsInPage + button].SwitchGuid,
                    function == null ? "-" : Name(function.Guid), combined ? " (combined)" : string.Empty);
            }
        }

        /// <summary>
        /// The editor's property of a button of the page: buttons 0-3 are FunctionPos0-3, buttons
        /// 4-7 the second functions FunctionPos0a-3a below them.
        /// </summary>
        private static PropertyInfo ButtonProperty(string button)
        {
            if (!int.TryParse(button, out int number) || number < 0 || number >= EsmSupportDataContext.ButtonsInPage) throw new ArgumentException(string.Format("No button {0}; a page has buttons 0-7.", button));
            // For example, button 6 maps to "FunctionPos2a" and button 1 to "FunctionPos1".
            return typeof(EsmSupportDataContext).GetProperty("FunctionPos" + number % 4 + (number >= 4 ? "a" : string.Empty));
        }

        /// <summary>
        /// An ESM function by its name or GUID.
        /// </summary>
        private static FunctionDefinition Function(EsmSupportDataContext context, string function)
        {
            // A match is either the exact, case-sensitive display name or the full 8-digit hex
            // form, compared case-insensitively. So "0x1A" does not match "0x0000001A".
            return context.EsmFunctionData.FirstOrDefault(item => Name(item.Guid) == function || string.Format("0x{0:X8}", item.Guid).Equals(function, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException(string.Format("{0} is no ESM function [{1}].", function, string.Join(", ", context.EsmFunctionData.Select(item => Name(item.Guid)))));
        }

        private static string Name(uint function)
        {
            if (function == 0) return "-";
            // GUID 0 shows as "-". A GUID found in BasicSeatFunctionIds shows by its name, any
            // other as 8-digit hex.
            return Dependencies.BasicSeatFunctionIds.TryGetValue(function, out string name) ? name : string.Format("0x{0:X8}", function);
        }
    }
}
