/*
 * Registers shell commands that work on the connected system's parameter model: listing
 * parameters, showing the menu and monitor values, reading and setting one parameter, and
 * searching the menu. Parameters are found by Find, using a GUID, display name or menu path, and
 * the access-level context filters what is shown. A set runs through Set, which converts the typed
 * text and hands it to the parameter change handler. Write then sends every changed parameter, and
 * Read reads the target back, removing and restoring the patching value around the device read.
 * Value, Describe and Range build the displayed text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalvetia.Obvono.Branding.Logic.AccessLevel;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Logic.MetaImport.Pb0v00.Logic;
using Jalvetia.obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities;

namespace Obvono.App
{
    /// <summary>
    /// The system's parameters, menu and monitors, get and set of a parameter, menu search.
    /// </summary>
    public static class ParameterCommands
    {
        public static void Register(Shell shell)
        {
            shell.Register("params", "params", "lists the parameters with their values and ranges", args =>
            {
                // Null references are dropped, the rest sorted by GUID, and only parameters the
                // access level may read are listed.
                foreach (BaseParameter parameter in Parameters(shell.RequireSystem().Root).Where(AccessLevelContext.MayRead))
                {
                    shell.Output.WriteLine(Describe(parameter));
                }
            });
            shell.Register("menu", "menu", "shows the system's menu with the values", args =>
            {
                foreach (MenuModelNode node in shell.RequireSystem().Menu)
                {
                    WriteMenu(shell, node, "");
                }
            });
            shell.Register("monitor", "monitor", "reads and shows the monitor values", args => Monitor(shell));

            const string getUsage = "get <parameter>";
            shell.Register("get", getUsage, "reads a parameter (GUID, name or menu path) from the system", args =>
            {
                // The arguments are joined with blanks, so names containing spaces need no
                // quoting.
                BaseParameter parameter = Find(shell.RequireSystem(), string.Join(" ", args), getUsage);
                // The read permission is checked before anything is read from the device.
                AccessLevelContext.CheckRead(parameter);
                Read(shell, parameter);
                shell.Output.WriteLine(Describe(parameter));
                string help = shell.RequireSystem().Texts.GetHelpTextFromDictionary(parameter.HelpTextGuid);
                // The help text is printed only when the dictionary returns a non-empty text.
                if (help.Length > 0) shell.Output.WriteLine("  " + help);
            });

            const string setUsage = "set <parameter> <value>";
            shell.Register("set", setUsage, "sets a parameter within its range and step and writes it to the system", args =>
            {
                SystemModel system = shell.RequireSystem();
                // All arguments but the last form the parameter key, and the last is the value.
                // For example, "set Max speed 5" gives key "Max speed" and value "5". With no
                // arguments the key is empty and Find throws the usage.
                BaseParameter parameter = Find(system, string.Join(" ", args.Take(args.Length - 1)), setUsage);
                List<BaseParameter> changed = Set(system, parameter, Shell.Arg(args, 1, setUsage) == null ? null : args[args.Length - 1], out List<string> deviations);
                // The changed parameters are written first, then only the target is read back,
                // then all the changed ones are printed.
                changed.ForEach(written => Write(shell, written));
                Read(shell, parameter);
                changed.ForEach(written => shell.Output.WriteLine(Describe(written)));
                deviations.ForEach(deviation => Startup.Info("{0}", deviation));
            });

            const string searchUsage = "search [-case] [-word] [-regex] <text> | search -param <parameter>";
            shell.Register("search", searchUsage, "finds menu entries and parameters by text (the menu path of each hit); options (match case, whole word, regular expression) or a parameter show the menu filtered to the matches", args =>
            {
                SystemModel system = shell.RequireSystem();
                // Leading arguments that start with "-" are options. For example, "search -word
                // speed" gives options [-word] and text "speed"; a text starting with "-" would be
                // taken as an option.
                string[] options = args.TakeWhile(arg => arg.StartsWith("-")).ToArray();
                string text = Shell.Arg(args, options.Length, searchUsage) == null ? null : string.Join(" ", args.Skip(options.Length));
                // Any option switches to the filtered menu tree instead of the flat hit list.
                if (options.Length > 0)
                {
                    FilterMenu(shell, system, options, text, searchUsage);
                    return;
                }
                // Hits that concern a parameter the user may not read are dropped. Hits without a
                // parameter are kept.
                List<MenuItemDefinition> hits = MenuItemSearchHandler.ProvideMenuItemsBySearchString(system.Menu, text, system.Root, system.Texts)
                    .Where(hit => hit.ConcerningParameter == null || AccessLevelContext.MayRead(hit.ConcerningParameter)).ToList();
                foreach (MenuItemDefinition hit in hits)
                {
                    shell.Output.WriteLine("{0}{1}", PathOf(hit),
                        hit.ConcerningParameter != null ? "   " + Describe(hit.ConcerningParameter) : string.Empty);
                }
                Startup.Info("{0} entries found", hits.Count);
            });
        }

        /// <summary>
        /// The menu path of a search hit: the main entry, the sub entry and the parameter's leaf.
        /// </summary>
        private static string PathOf(MenuItemDefinition hit)
        {
            var main = (MenuModelNode)hit.MenuEntry;
            // Main-menu hits are shown by the main entry's name alone. Other hits pick the sub
            // entry at SubMenuLevel.
            if (hit.DefinitionType == MenuItemDefinitionType.MainMenu) return main.Name;
            MenuModelEntry sub = main.SubEntries[hit.SubMenuLevel];
            string path = main.Name + "/" + sub.Name;
            if (hit.ConcerningParameter == null) return path;
            // The leaf's menu name is preferred. When the sub entry is no node or holds no
            // matching leaf, the parameter's display name is used instead.
            return path + "/" + ((sub as MenuModelNode)?.Leafs?.FirstOrDefault(leaf => leaf.Param == hit.ConcerningParameter)?.Name ?? hit.ConcerningParameter.ActLangDisplayName);
        }

        /// <summary>
        /// Shows the menu tree filtered to the entries that match the text (-case, -word, -regex)
        /// or hold the parameter (-param).
        /// </summary>
        private static void FilterMenu(Shell shell, SystemModel system, string[] options, string text, string usage)
        {
            bool byParameter = options.Contains("-param");
            // Only the four known options are accepted, and -param must stand alone.
            if (options.Except(new[] { "-case", "-word", "-regex", "-param" }).Any() || (byParameter && options.Length > 1)) throw new ArgumentException("Usage: " + usage);
            // The tree is built only from MenuTree key 0, each top node copied and pruned by
            // Readable. Without that key the tree is null.
            List<jalvetia.x1menutree.v00.X1MenuNode> tree = system.MenuTree != null && system.MenuTree.ContainsKey(0) ? system.MenuTree[0].Select(node => Readable(new jalvetia.x1menutree.v00.X1MenuNode(node))).ToList() : null;
            // With -param the text is resolved by Find, so it may be a GUID, name or menu path.
            var found = (byParameter
                ? MenuItemSearchHandler.FilterMenuItemsBySearchParams(tree, new List<BaseParameter> { Find(system, text, usage) })
                : MenuItemSearchHandler.FilterMenuItemsBySearchString(tree, text, system.Root, system.Texts, options.Contains("-case"), options.Contains("-regex"), options.Contains("-word"))).ToList();
            // A null result from BuildSubNodesList is shown as no entries.
            List<MenuModelNode> menu = ParameterValueTree.BuildSubNodesList(found, system.Texts) ?? new List<MenuModelNode>();
            foreach (MenuModelNode node in menu)
            {
                WriteMenu(shell, node, "");
            }
            Startup.Info("{0} main entries found", menu.Count);
        }

        /// <summary>
        /// Takes the leafs of the parameters the user may not read out of a copied menu tree node and
        /// its sub-nodes (the copy has sub-nodes of its own).
        /// </summary>
        private static jalvetia.x1menutree.v00.X1MenuNode Readable(jalvetia.x1menutree.v00.X1MenuNode copy)
        {
            // Leafs without a ChildReference are kept. The pruning recurses into every sub-node of
            // the copy.
            copy.leafs.RemoveAll(leaf => leaf.ChildReference != null && !AccessLevelContext.MayRead(leaf.ChildReference));
            copy.sub_nodes.ForEach(subNode => Readable(subNode));
            return copy;
        }

        private static IEnumerable<BaseParameter> Parameters(ModelRoot root)
        {
            return root.ParameterReferences.Where(parameter => parameter != null).OrderBy(parameter => parameter.Guid);
        }

        /// <summary>
        /// A parameter by its GUID (0x...), its name, or its menu path of names ("Drive/Speeds/Max speed");
        /// a name or path that names more than one parameter is refused.
        /// </summary>
        private static BaseParameter Find(SystemModel system, string key, string usage)
        {
            // An empty or blank key ends with the usage text.
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentException("Usage: " + usage);
            if (key.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                // A 0x key is parsed as hex. A GUID that is unknown or not a BaseParameter is
                // refused.
                return system.Root.GetParameterRef(Numbers.ParseUInt(key)) as BaseParameter
                    ?? throw new ArgumentException("No parameter " + key);
            }
            // A path is matched level by level: the first name against main entries, middle names
            // against sub-nodes, the last name against leaf names. Every match is kept at each
            // level, so repeated names can yield several parameters. "Drive/Max speed" looks for
            // the leaf directly under "Drive".
            string[] names = key.Split('/');
            List<BaseParameter> found;
            if (names.Length > 1)
            {
                IEnumerable<MenuModelNode> nodes = system.Menu.Where(entry => entry.Name == names[0]);
                foreach (string name in names.Skip(1).Take(names.Length - 2))
                {
                    nodes = nodes.SelectMany(node => node.SubEntries.OfType<MenuModelNode>().Where(entry => entry.Name == name)).ToList();
                }
                found = nodes.SelectMany(node => node.Leafs.Where(leaf => leaf.Name == names[names.Length - 1]).Select(leaf => leaf.Param)).ToList();
            }
            else
            {
                // A single name is compared exactly with the display name in the current language.
                found = Parameters(system.Root).Where(parameter => parameter.ActLangDisplayName == key).ToList();
            }
            // Exactly one match is required. For example, a name held by two parameters gives "X
            // names 2 parameters; give the GUID or the menu path".
            if (found.Count != 1) throw new ArgumentException(found.Count == 0 ? (names.Length > 1 ? "No parameter at " : "No parameter ") + key
                : key + " names " + found.Count + " parameters; give the GUID" + (names.Length > 1 ? string.Empty : " or the menu path"));
            return found[0];
        }

        public static string Value(BaseParameter parameter)
        {
            switch (parameter)
            {
                case EnumParameter enumParameter:
                    // An enum shows its display name when the type has one for the value, else the
                    // raw value.
                    return enumParameter.EnumParamTypeRef.EnumDispTypeRef?.FindDisplayNameByEnumType(enumParameter.ActualValue) ?? enumParameter.ActualValue.ToString();
                case Float32Parameter floatParameter:
                    // Floats are formatted with the invariant culture first, then passed through
                    // ParamHelper.FormatText.
                    return ParamHelper.FormatText(floatParameter.ActualValue.ToString(CultureInfo.InvariantCulture), parameter);
                case StringParameter stringParameter:
                    return "\"" + stringParameter.ActualValue + "\"";
                default:
                    return Convert.ToString(parameter.ActualValue, CultureInfo.InvariantCulture);
            }
        }

        private static string Describe(BaseParameter parameter)
        {
            // The result looks like "0x0000ABCD Max speed = 5 [0 .. 10, step 1]".
            return string.Format("0x{0:X8} {1} = {2}{3}", parameter.Guid, parameter.ActLangDisplayName, Value(parameter), Range(parameter, false));
        }

        /// <summary>
        /// The range of a number, with the parameters whose values set its limits when asked, or the
        /// entries of an enum.
        /// </summary>
        private static string Range(BaseParameter parameter, bool limits)
        {
            // minName and maxName start as "Non" and values equal to "Non" are filtered out below,
            // so types other than Int32 and Float32 never show limits.
            string range = string.Empty, minName = "Non", maxName = "Non";
            switch (parameter)
            {
                case Int32Parameter intParameter:
                    intParameter.GetRange(out int min, out int max, out minName, out maxName);
                    range = string.Format(" [{0} .. {1}, step {2}]", min, max, intParameter.Int32ParamTypeRef.StepSize);
                    break;
                case Float32Parameter floatParameter:
                    floatParameter.GetRange(out float fmin, out float fmax, out minName, out maxName);
                    range = string.Format(CultureInfo.InvariantCulture, " [{0} .. {1}, step {2}]", fmin, fmax, floatParameter.Float32ParamTypeRef.StepSize);
                    break;
                case EnumParameter enumParameter:
                    range = " [" + string.Join(", ", enumParameter.EnumParamTypeRef.EnumDispTypeRef?.DisplayNames ?? new string[0]) + "]";
                    break;
            }
            string[] setBy = new[] { minName, maxName }.Where(name => name != "Non").ToArray();
            // The limiting parameters are added only when asked, which happens only in Set's error
            // message.
            return limits && setBy.Length > 0 ? range + " (limited by " + string.Join(" and ", setBy) + ")" : range;
        }

        /// <summary>
        /// Takes the typed text as the parameter's new value with the rules of the parameter
        /// extensions (access level, range, references, step) and resolves the dependent parameters;
        /// returns the parameters that changed. A text that is no number (or entry) or out of the
        /// range is refused with the parameter's range (or entries) and the parameters limiting it.
        /// </summary>
        internal static List<BaseParameter> Set(SystemModel system, BaseParameter parameter, string text, out List<string> deviations)
        {
            // The value starts as the text itself, so string and other parameter types pass the
            // text unchanged.
            object value = text;
            try
            {
                switch (parameter)
                {
                    case Int32Parameter _:
                        value = ParamHelper.ConvertToNumber<int>(text, parameter);
                        break;
                    case Float32Parameter _:
                        // The float text goes through FormatText before it is converted.
                        value = ParamHelper.ConvertToNumber<float>(ParamHelper.FormatText(text, parameter), parameter);
                        break;
                    case EnumParameter enumParameter:
                        EnumTypeDefinition names = enumParameter.EnumParamTypeRef.EnumDispTypeRef;
                        // The text is looked up exactly among the enum's display names. If none
                        // matches, it is parsed as the raw uint value. For example, "2" with no
                        // entry named "2" becomes 2, and a non-number throws FormatException,
                        // which is caught below.
                        int index = names?.DisplayNames?.ToList().IndexOf(text) ?? -1;
                        value = index >= 0 ? names.FindEnumeratorValueByIndex(index) : uint.Parse(text, CultureInfo.InvariantCulture);
                        break;
                }
                // The change handler returns the parameters it changed, the target included, and
                // fills the deviations that the set command prints.
                return ParameterChangeHandler.SetValue(parameter, value, system.Root, out deviations);
            }
            // no number (ConvertToNumber throws a plain Exception), or out of the parameter's own range
            // (the extensions name it by its name, an enum by its GUID)
            catch (Exception mistake) when (mistake is FormatException || mistake is OverflowException || mistake.GetType() == typeof(Exception)
                || (mistake as ArgumentOutOfRangeException)?.ParamName == parameter.ActLangDisplayName || (mistake as ArgumentOutOfRangeException)?.ParamName == parameter.Guid.ToString())
            {
                // Exceptions that do not fit the filter, such as an ArgumentOutOfRangeException
                // naming another parameter, are not caught and leave as thrown.
                throw new ArgumentException(string.Format("{0} is not a value of 0x{1:X8} {2}{3}", text, parameter.Guid, parameter.ActLangDisplayName, Range(parameter, true)));
            }
        }

        /// <summary>
        /// Writes the value as the device holds it (without the patching's shift).
        /// </summary>
        internal static void Write(Shell shell, BaseParameter parameter)
        {
            // The unpatched value is sent, and the async write is waited on synchronously.
            shell.RequireGobex().DoWriteGobexValueAsync(ParameterPatching.GetUnpatchedParameter(parameter)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the device's value; a patched parameter shows it with the patching's shift.
        /// </summary>
        internal static void Read(Shell shell, BaseParameter parameter)
        {
            // The patching value is removed, the value is read, and then the patching is applied
            // again. A null read result counts as no answer and throws before the patching is
            // restored.
            ParameterPatching.TryRemovePathValue(parameter);
            if (shell.RequireGobex().DoReadGobexValue(parameter) == null) throw new TimeoutException("The system did not answer.");
            ParameterPatching.TrySetPathValue(parameter);
        }

        private static void WriteMenu(Shell shell, MenuModelNode node, string indent)
        {
            // Sub-nodes are printed before leafs, two more spaces per level. Leafs without a
            // parameter show "?", and unreadable parameters are left out.
            shell.Output.WriteLine(indent + node.Name);
            foreach (MenuModelNode sub in node.SubEntries?.OfType<MenuModelNode>() ?? Enumerable.Empty<MenuModelNode>())
            {
                WriteMenu(shell, sub, indent + "  ");
            }
            foreach (MenuModelParam leaf in (node.Leafs ?? Enumerable.Empty<MenuModelParam>()).Where(leaf => leaf.Param == null || AccessLevelContext.MayRead(leaf.Param)))
            {
                shell.Output.WriteLine("{0}  {1} = {2}", indent, leaf.Name, leaf.Param == null ? "?" : Value(leaf.Param));
            }
        }

        private static void Monitor(Shell shell)
        {
            SystemModel system = shell.RequireSystem();
            // Without a monitor menu the command fails.
            if (system.MonitorMenu == null) throw new InvalidOperationException("The system has no monitor values.");
            foreach (MonitorModelNode node in system.MonitorMenu)
            {
                WriteMonitors(shell, system, node, "");
            }
        }

        /// <summary>
        /// Shows a node of the monitor tree by its text, reading the values of its leafs; an enum
        /// value shows by its name.
        /// </summary>
        private static void WriteMonitors(Shell shell, SystemModel system, MonitorModelNode node, string indent)
        {
            shell.Output.WriteLine(indent + system.Texts.GetTextFromDictionary(node.TextGuid));
            // Leafs come first, then sub entries, then hidden nodes. Nodes recurse, and every
            // other entry is cast to MonitorModelParam.
            foreach (MonitorModelEntry entry in (node.Leafs ?? Enumerable.Empty<MonitorModelEntry>()).Concat(node.SubEntries ?? Enumerable.Empty<MonitorModelEntry>())
                .Concat(node.HiddenNodes ?? Enumerable.Empty<MonitorModelEntry>()))
            {
                if (entry is MonitorModelNode sub)
                {
                    WriteMonitors(shell, system, sub, indent + "  ");
                    continue;
                }
                var leaf = (MonitorModelParam)entry;
                if (!(leaf.Param is BaseMonitorValue monitor))
                {
                    shell.Output.WriteLine("{0}  {1} = ?", indent, leaf.Name);
                    continue;
                }
                // Each monitor value is fetched with its own synchronous request into an 8-byte
                // buffer, which SetMonitorValue then decodes into the monitor object.
                var data = new byte[8];
                shell.RequireGobex().GetMonitorValue(monitor.Guid, data).GetAwaiter().GetResult();
                MonitorRoot.SetMonitorValue(monitor, data);
                shell.Output.WriteLine("{0}  0x{1:X8} {2} = {3}", indent, monitor.Guid, leaf.Name, MonitorText(monitor));
            }
        }

        /// <summary>
        /// A monitor's value as shown: an enum by its entry's name, a number patched.
        /// </summary>
        internal static object MonitorText(BaseMonitorValue monitor)
        {
            // An enum shows its display name when the type has one, else its raw value. Other
            // monitors show PatchedActualValue.
            return monitor is EnumMonitorValue enumMonitor
                ? enumMonitor.EnumParamTypeRef.EnumDispTypeRef?.FindDisplayNameByEnumType(enumMonitor.ActualValue) ?? enumMonitor.ActualValue.ToString()
                : monitor.PatchedActualValue();
        }
    }
}
