/*
 * Turns a parsed formula tree of CodeNode objects into C# source text appended to a StringBuilder,
 * resolving function calls against PredefinedManager overloads and storing errors in the
 * ParsingContext. ConvertToCSharp is the entry point: it either converts the root's children
 * directly or, when asked to loop, first rewrites the tree in place with WrapPreviousUsage and
 * WrapBooleanOperators, then emits cached FormulaData declarations followed by a per-index loop.
 * ConvertNodeToCSharp dispatches on node kind and recurses through ConvertChildsToCSharp and
 * ConvertParameterToCSharp, which picks argument handling from GetFunctionOverload. The context's
 * ConversionStatus is shared state, replaced while a function's arguments are converted and
 * restored afterwards when conversion succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using TickerChartInd.FormulaCreator.ParsingType;
using System.ComponentModel;

namespace TickerChartInd.FormulaCreator
{
    public class SyntaxTreeConverter
    {
        /// <summary>
        /// Picks the first name of the form noname0, noname1, ... that is neither an equation nor a
        /// parameter in the context; e.g. with noname0 already an equation and noname1 free, the
        /// loop runs once and returns "noname1".
        /// </summary>
        public static string CreateUniqueVarName(ParsingContext context)
        {
            string varName = "noname";
            int counter = 0;
            while (context.ContainesEquation(varName + counter) || context.ContainesParameters(varName + counter))
            {
                counter++;
            }

            return varName + counter;
        }

        /// <summary>
        /// True for double and int, and for arrays of them one level deep: double[] passes because
        /// its element type is double, while int[][] fails because its element type is int[].
        /// </summary>
        public static bool IsArithmaticType(Type type)
        {
            if (type.IsArray)
            {
                type = type.GetElementType();
            }

            return type == typeof(double) || type == typeof(int);
        }

        /// <summary>
        /// Discards the flag telling whether a params-array overload was considered.
        /// </summary>
        public static MethodInfo[] GetFunctionOverload(string functionName, Function function, ParsingContext context)
        {
            bool __isLastParam;
            return SyntaxTreeConverter.GetFunctionOverload(functionName, function, out __isLastParam, context);
        }

        /// <summary>
        /// Collects static then instance overloads by name and narrows them to those usable with
        /// the call's arguments. Returns null when the name has no overloads at all, every overload
        /// when function is null, and otherwise a possibly empty array. _isLastParam becomes true
        /// when the exact-count match failed and some overload with at least one parameter ends in
        /// a params array, even if that overload is later rejected.
        /// </summary>
        public static MethodInfo[] GetFunctionOverload(string functionName, Function function, out bool _isLastParam, ParsingContext context)
        {
            _isLastParam = false;

            MethodInfo[] staticOverlaod = PredefinedManager.FindStaticOverloads(functionName);
            MethodInfo[] instanceOverload = PredefinedManager.FindInstanceOverloads(functionName);

            List<MethodInfo> overloadsList = new List<MethodInfo>();
            if (staticOverlaod != null && staticOverlaod.Length > 0)
            {
                overloadsList.AddRange(staticOverlaod);
            }

            if (instanceOverload != null && instanceOverload.Length > 0)
            {
                overloadsList.AddRange(instanceOverload);
            }

            // The merged list reuses the variable; an empty merge yields null rather than an empty
            // array.
            staticOverlaod = overloadsList.ToArray();
            if (staticOverlaod == null || staticOverlaod.Length == 0) return null;
            if (function == null) return staticOverlaod;

            // Keeps overloads whose declared parameter count equals the argument count; a params
            // array counts as one parameter here, so a three-argument call won't match a method
            // with a single params double[] in this pass.
            List<MethodInfo> calcOverload = new List<MethodInfo>();
            foreach (MethodInfo overload in staticOverlaod)
            {
                if (overload.GetParameters().Length == function.SubNodes.Count)
                {
                    calcOverload.Add(overload);
                }
            }

            // Runs only when no exact-count overload exists. An arithmetic params overload wins
            // outright and ends the search if every argument is fully double, and is skipped
            // otherwise; a non-arithmetic params overload is simply collected.
            if (calcOverload.Count == 0)
            {
                // fix when the function has more than one overload but all of them contains param attribute
                foreach (MethodInfo overload in staticOverlaod)
                {
                    ParameterInfo[] paramsArr = overload.GetParameters();
                    if (paramsArr.Length > 0 && function.SubNodes.Count > 0)
                    {
                        var lastParam = paramsArr[paramsArr.Length - 1];
                        object[] attribute = lastParam.GetCustomAttributes(typeof(ParamArrayAttribute), false);
                        if (attribute != null && attribute.Length > 0)
                        {
                            _isLastParam = true;
                            if (SyntaxTreeConverter.IsArithmaticType(lastParam.ParameterType))
                            {
                                bool isOverload = true;
                                foreach (var node in function.SubNodes)
                                {
                                    if (!SyntaxTreeAnalyzier.IsFullyDouble(node, context))
                                    {
                                        isOverload = false;
                                        break;
                                    }
                                }
                                if (isOverload)
                                {
                                    // Clearing drops any non-arithmetic params overloads collected
                                    // earlier in this loop.
                                    calcOverload.Clear();
                                    calcOverload.Add(overload);
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                calcOverload.Add(overload);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without conversion validation, all count-matched overloads are returned
                // unfiltered.
                if (!function.ValidateOnConversion) return calcOverload.ToArray();
                List<MethodInfo> tmpOverload = new List<MethodInfo>();
                // Drops overloads where any int or double (or array) parameter would receive an
                // argument that IsFullyDouble rejects; e.g. of two overloads differing only in
                // whether the first parameter is double, a non-constant first argument leaves only
                // the non-double one.
                foreach (MethodInfo methodInfo in calcOverload)
                {
                    bool isCriticalType = false;
                    ParameterInfo[] paramsArr = methodInfo.GetParameters();
                    for (int i = 0; i < paramsArr.Length; i++)
                    {
                        if (SyntaxTreeConverter.IsArithmaticType(paramsArr[i].ParameterType))
                        {
                            if (!SyntaxTreeAnalyzier.IsFullyDouble(function[i], context))
                            {
                                // the parameter type is entered as a constant only, and the code will not convert
                                isCriticalType = true;
                                break;
                            }
                        }
                    }

                    if (!isCriticalType)
                        tmpOverload.Add(methodInfo);
                }

                calcOverload = tmpOverload;
            }

            return calcOverload.ToArray();
        }

        /// <summary>
        /// Emits the argument list, without parentheses, for one call, guided by the first overload
        /// GetFunctionOverload returns. Returns false after storing an error or when a nested
        /// conversion fails, leaving code partly written.
        /// </summary>
        private static bool ConvertParameterToCSharp(string functionName, Function function, ref StringBuilder code, ParsingContext context)
        {
            bool isLastParam;
            MethodInfo[] methodInfos = GetFunctionOverload(functionName, function, out isLastParam, context);
            // Zero overloads are reported as FunctionNotExist.
            if (methodInfos.Length == 0)
            {
                context.StoreError(function, FormulaParsingError.FunctionNotExist, string.Empty);
                return false;
            }

            if (function.SubNodes.Count > 0)
            {
                // Only the first overload's parameter types steer the per-argument checks below,
                // so the order of overloads from PredefinedManager matters.
                ParameterInfo[] paramsArr = methodInfos[0].GetParameters();

                // Params-array calls skip enum, type and status handling: every argument is
                // converted as is and joined with ", ".
                if (isLastParam)
                {
                    for (int i = 0; i < function.SubNodes.Count; ++i)
                    {
                        if (SyntaxTreeConverter.ConvertNodeToCSharp(function.SubNodes[i], ref code, context) == false)
                        {
                            return false;
                        }

                        if (i + 1 < function.SubNodes.Count)
                        {
                            code.Append(", ");
                        }
                    }

                    return true;
                }

                for (int i = 0; i < function.SubNodes.Count; ++i)
                {
                    // Each argument gets its own ConversionStatus naming the function and
                    // position; the cast yields null when the argument isn't a Parameter node.
                    if (context != null)
                        context.ConversionStatus = new FunctionParameterConversion(function[i] as Parameter, function, i);

                    // Unvalidated functions, such as the nodes built by WrapPreviousUsage, convert
                    // their arguments verbatim.
                    if (!function.ValidateOnConversion)
                    {
                        if (SyntaxTreeConverter.ConvertNodeToCSharp(function.SubNodes[i], ref code, context) == false)
                        {
                            return false;
                        }

                        if (i + 1 < function.SubNodes.Count)
                        {
                            code.Append(",");
                        }

                        continue;
                    }

                    // check this parameter is enum type
                    if (paramsArr[i].ParameterType.IsEnum)
                    {
                        Type enumType = paramsArr[i].ParameterType;
                        string entredName = function.SubNodes[i].Code.Trim(new char[] { '"' }).Trim();

                        string[] allNames = Enum.GetNames(enumType);

                        bool isFound = false;
                        foreach (string name in allNames)
                        {
                            if (string.Equals(name, entredName, StringComparison.OrdinalIgnoreCase))
                            {
                                code.Append(paramsArr[i].ParameterType.Name + "." + name);
                                isFound = true;
                                break;
                            }

                            object[] attribites = enumType.GetMember(name)[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                            string normalDescription = attribites != null && attribites.Length > 0 ? ((DescriptionAttribute)attribites[0]).Description : string.Empty;
                            if (string.Equals(normalDescription, entredName))
                            {
                                isFound = true;
                                code.Append(paramsArr[i].ParameterType.Name + "." + name);
                            }
                        }

                        // An unmatched enum value is stored as WrongParametersFormat, but later
                        // arguments are still converted and the method can still return true.
                        if (!isFound)
                        {
                            context.StoreError(function.SubNodes[i], FormulaParsingError.WrongParametersFormat, string.Empty);
                        }
                    }
                    else if (IsArithmaticType(paramsArr[i].ParameterType))
                    {
                        // A non-double argument for an arithmetic parameter of the first overload
                        // always ends in ParameterTypeRequireDouble and false, even after the loop
                        // below writes the argument once for each later overload whose parameter
                        // at this position is not arithmetic.
                        if (!SyntaxTreeAnalyzier.IsFullyDouble(function.SubNodes[i], context))
                        {
                            for (int j = 1; j < methodInfos.Length; j++)
                            {
                                var overloadedMethod = methodInfos[j];
                                if (!IsArithmaticType(overloadedMethod.GetParameters()[i].ParameterType))
                                {
                                    if (!SyntaxTreeConverter.ConvertNodeToCSharp(function.SubNodes[i], ref code, context))
                                    {
                                        return false;
                                    }
                                }
                            }

                            context.StoreError(function.SubNodes[i], FormulaParsingError.ParameterTypeRequireDouble, string.Empty);
                            return false;
                        }
                        else
                        {
                            if (!SyntaxTreeConverter.ConvertNodeToCSharp(function.SubNodes[i], ref code, context))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (SyntaxTreeConverter.ConvertNodeToCSharp(function.SubNodes[i], ref code, context) == false)
                        {
                            return false;
                        }
                    }

                    // Commas here have no trailing space, unlike the params-array path.
                    if (i + 1 < function.SubNodes.Count)
                    {
                        code.Append(",");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Appends C# text for one node and its subtree, returning false once an error has been
        /// stored. The name comes from SyntaxTreeValidator; an empty result is tolerated for
        /// unvalidated nodes, which fall back to their raw Code, and for node kinds other than
        /// Function, Predicate and Operator.
        /// </summary>
        private static bool ConvertNodeToCSharp(CodeNode node, ref StringBuilder code, ParsingContext context)
        {
            string nodeText = SyntaxTreeValidator.ValidateNodeName(node, context);
            if (string.IsNullOrEmpty(nodeText))
            {
                if (!node.ValidateOnConversion)
                {
                    nodeText = node.Code;
                }
                else
                {
                    if (node is Function)
                    {
                        context.StoreError(node, FormulaParsingError.FunctionNotExist, string.Empty);
                        return false;
                    }
                    else if (node is Predicate)
                    {
                        context.StoreError(node, FormulaParsingError.NotValidName, string.Empty);
                        return false;
                    }
                    else if (node is Operator)
                    {
                        context.StoreError(node, FormulaParsingError.WrongOperatorsFormat, string.Empty);
                        return false;
                    }
                }
            }

            // Calls flagged ReferenceClassMember are prefixed with "this."; the outer
            // ConversionStatus is saved so it can be put back once this call's arguments are done.
            if (node is Function)
            {
                string funcName = nodeText;
                if (node.ReferenceClassMember)
                {
                    code.Append("this.");
                }

                code.Append(funcName);
                code.Append("(");
                TickerChartInd.FormulaCreator.ParsingType.ConversionStatus conversionStatus = null;
                if (context != null)
                {
                    conversionStatus = context.ConversionStatus;
                    context.ConversionStatus = new FunctionConversion(node as Function);
                }

                if (SyntaxTreeConverter.ConvertParameterToCSharp(nodeText, node as Function, ref code, context) == false)
                {
                    return false;
                }

                if (context != null)
                {
                    context.ConversionStatus = conversionStatus;
                }

                code.Append(")");
            }
            else if (node is Operator)
            {
                // And and OR in any case become the non-short-circuit & and |, = becomes ==, <>
                // becomes !=; anything else, such as >= or +, passes through unchanged.
                string opeName = nodeText;
                if (string.Equals(opeName, "And", StringComparison.OrdinalIgnoreCase))
                {
                    code.Append("&");
                }
                else if (string.Equals(opeName, "OR", StringComparison.OrdinalIgnoreCase))
                {
                    code.Append("|");
                }
                else if (string.Equals(opeName, "="))
                {
                    code.Append("==");
                }
                else if (string.Equals(opeName, "<>"))
                {
                    code.Append("!=");
                }
                else
                {
                    code.Append(opeName);
                }
            }
            else if (node is Digit)
            {
                // A trailing dot is dropped so the literal is valid C#: " 12. " becomes "12",
                // while "3.5" is unchanged.
                string pureDigit = node.Code.Trim().TrimEnd(new char[] { '.' });
                code.Append(pureDigit);
            }
            else if (node is Predicate)
            {
                // A predicate with children is a grouped expression and is emitted inside
                // parentheses.
                if (node.SubNodes.Count > 0)
                {
                    code.Append("(");
                    if (SyntaxTreeConverter.ConvertChildsToCSharp(node, ref code, context) == false)
                    {
                        return false;
                    }

                    code.Append(")");
                }
                else
                {
                    // A bare name assigned earlier in the formula is wrapped as AsDouble(x) when
                    // that equation has no prev usage and is fully double, otherwise as AsData(x);
                    // a name that is only a formula parameter gets "this." instead. Unvalidated
                    // names are written as they are.
                    bool isNewVar = false;
                    if (node.ValidateOnConversion)
                    {
                        ZenraNixEquation equation = context.LastAssigement(nodeText);
                        isNewVar = equation != null;
                        bool isFullyDouble = false;

                        if (isNewVar)
                        {
                            isFullyDouble = !equation.HasPrevUsage && SyntaxTreeAnalyzier.IsFullyDouble(equation, context);
                        }

                        if (isNewVar)
                        {
                            if (isFullyDouble)
                            {
                                code.Append("AsDouble(");
                            }
                            else
                            {
                                code.Append("AsData(");
                            }
                        }

                        if (!isNewVar && context.ContainesParameters(nodeText))
                        {
                            code.Append("this.");
                        }
                    }

                    code.Append(nodeText);
                    if (isNewVar)
                    {
                        code.Append(")");
                    }
                }
            }
            else if (node is Quote)
            {
                // Quoted text is copied verbatim, quote marks included.
                code.Append(node.Code);
            }
            else if (node.SubNodes.Count > 0)
            {
                if (SyntaxTreeConverter.ConvertChildsToCSharp(node, ref code, context) == false)
                {
                    return false;
                }
            }
            else
            {
                code.Append(node.Code);
            }

            return true;
        }

        /// <summary>
        /// Without wrapInsideLoop the root's children are converted in order. With it, the tree is
        /// rewritten in place before any text is produced, so a later conversion of the same tree
        /// sees the rewritten shape.
        /// </summary>
        public static bool ConvertToCSharp(CodeNode parent, string varName, ref StringBuilder code, ParsingContext context, bool wrapInsideLoop = false)
        {
            if (wrapInsideLoop)
            {
                // Filled by WrapPreviousUsage with generated names mapped to the subtrees hoisted
                // out of the loop body.
                Dictionary<string, CodeNode> _cacheVars = new Dictionary<string, CodeNode>();
                SyntaxTreeConverter.WrapPreviousUsage(parent, varName, context, _cacheVars);

                // create loop around the code
                parent.WrappedWithLoop = true;

                // find out if there is any boolean operator
                parent = WrapBooleanOperators(parent, context);

                // Each hoisted subtree becomes "FormulaData name = ...;" ahead of the loop, so the
                // loop body can read it as name[__index__].
                foreach (KeyValuePair<string, CodeNode> kp in _cacheVars)
                {
                    StringBuilder tmpCode = new StringBuilder();
                    if (!SyntaxTreeConverter.ConvertNodeToCSharp(kp.Value, ref tmpCode, context))
                    {
                        return false;
                    }

                    code.Append(string.Format("FormulaData {0} = {1}; {2}", kp.Key, tmpCode.ToString(), Environment.NewLine));
                }

                // When WrapBooleanOperators returned a new AsDouble node, parent is that node and
                // only its children are converted here.
                StringBuilder innerCode = new StringBuilder();
                if (!SyntaxTreeConverter.ConvertChildsToCSharp(parent, ref innerCode, context))
                {
                    return false;
                }

                // The emitted loop uses __iterations__ without declaring it and stores each value
                // into varName at __index__, passing varName also as a string; for varName x the
                // body is double __value__ = AsDouble(inner);
                // SetDoubleAt(x,__value__,__index__,"x");.
                code.Append(string.Format("for(int __index__ = 0; __index__ < __iterations__; __index__ ++) {{ {0}", Environment.NewLine));
                code.Append(string.Format("\t double __value__ = AsDouble({0}); {1}", innerCode.ToString(), Environment.NewLine));
                code.Append(string.Format("\t SetDoubleAt({0},__value__,__index__,\"{1}\"); {2}", varName, varName, Environment.NewLine));
                code.Append(string.Format("}} {0}", Environment.NewLine));

                return true;
            }
            else
            {
                return SyntaxTreeConverter.ConvertChildsToCSharp(parent, ref code, context);
            }
        }

        /// <summary>
        /// Iterates over a copy of SubNodes and stops at the first failing child; text already
        /// appended stays in code.
        /// </summary>
        private static bool ConvertChildsToCSharp(CodeNode parent, ref StringBuilder code, ParsingContext context)
        {
            foreach (CodeNode node in parent.SubNodes.ToArray())
            {
                if (!SyntaxTreeConverter.ConvertNodeToCSharp(node, ref code, context))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites node's children in place for per-index evaluation and returns whether a prev
        /// reference was found at this level or below. Each replacement removes and inserts at the
        /// same index, so the child count and loop index stay valid.
        /// </summary>
        public static bool WrapPreviousUsage(CodeNode node, string varName, ParsingContext context, Dictionary<string, CodeNode> _cacheVars)
        {
            bool foundPrev = false;
            for (int i = 0; i < node.NodesCount; ++i)
            {
                CodeNode nd = node[i];
                // Fully double leaves, digits and operators stay as they are.
                if (nd.IsLeaf && !(nd is Operator) && !(nd is Digit) && !SyntaxTreeAnalyzier.IsFullyDouble(nd))
                {
                    // prev or previous, in any case, is replaced by an unvalidated call
                    // GetPerviousValue(varName, __index__) assembled from Parameter and Predicate
                    // nodes.
                    if (string.Equals(nd.Code, "prev", StringComparison.OrdinalIgnoreCase) || string.Equals(nd.Code, "previous", StringComparison.OrdinalIgnoreCase))
                    {
                        string prevTemplate = "GetPerviousValue";
                        Function prevFunc = new Function(node, string.Format("{0}({1},{2})", prevTemplate, varName, "__index__"), prevTemplate.Length, nd.EndIndex + prevTemplate.Length + 10 + 1);
                        prevFunc.Name = prevTemplate;
                        prevFunc.ValidateOnConversion = false;

                        Parameter param1 = new Parameter(prevFunc, varName, 0, varName.Length);
                        Parameter param2 = new Parameter(prevFunc, "__index__", 0, "__index__".Length);

                        Predicate pr1 = new Predicate(param1, varName, 0, varName.Length);
                        Predicate pr2 = new Predicate(param2, "__index__", 0, "__index__".Length);
                        pr1.ValidateOnConversion = false;
                        pr2.ValidateOnConversion = false;

                        param1.SubNodes.Add(pr1);
                        param2.SubNodes.Add(pr2);

                        prevFunc.SubNodes.Add(param1);
                        prevFunc.SubNodes.Add(param2);

                        node.SubNodes.RemoveAt(i);
                        node.SubNodes.Insert(i, prevFunc);
                        foundPrev = true;
                    }
                    else if ((nd is Predicate) && (!(nd is Parameter)))
                    {
                        // Any other plain name that isn't a Parameter node is hoisted into
                        // _cacheVars under a context-generated name and replaced by
                        // name[__index__]; Dictionary.Add throws if that name repeats.
                        string uniqueName = context.GetUniqueVarName();
                        _cacheVars.Add(uniqueName, nd);

                        Predicate wrappedPred = new Predicate(node, uniqueName + "[__index__]", 0, uniqueName.Length);
                        wrappedPred.ValidateOnConversion = false;
                        node.SubNodes.RemoveAt(i);
                        node.SubNodes.Insert(i, wrappedPred);
                    }
                }
                else if (nd is Function)
                {
                    // A function with no prev anywhere inside is hoisted whole the same way; one
                    // containing prev stays inline and its non-enum arguments, judged by the first
                    // overload's parameter types, are rewritten recursively.
                    bool fPrevWithinParams = false;
                    if (!HasPreviousFlag(nd))
                    {
                        string uniqueName = context.GetUniqueVarName();
                        _cacheVars.Add(uniqueName, nd);

                        Predicate wrappedPred = new Predicate(node, uniqueName + "[__index__]", 0, uniqueName.Length);
                        wrappedPred.ValidateOnConversion = false;
                        node.SubNodes.RemoveAt(i);
                        node.SubNodes.Insert(i, wrappedPred);
                    }
                    else
                    {
                        fPrevWithinParams = true;

                        MethodInfo[] methods = SyntaxTreeConverter.GetFunctionOverload(nd.Name, nd as Function, context);
                        // With no overloads found, the call is left untouched and doesn't count
                        // toward foundPrev.
                        if (methods == null || methods.Length == 0) continue;

                        ParameterInfo[] paramsInfo = methods[0].GetParameters();
                        int indx = 0;
                        foreach (CodeNode funcParam in nd.SubNodes)
                        {
                            bool isEnumParam = indx < paramsInfo.Length && paramsInfo[indx].ParameterType.IsEnum;
                            if (!isEnumParam)
                            {
                                SyntaxTreeConverter.WrapPreviousUsage(funcParam, varName, context, _cacheVars);
                            }

                            indx++;
                        }
                    }

                    foundPrev |= fPrevWithinParams;
                }
                else
                {
                    // Other nodes with children are searched recursively.
                    bool foundPrevChild = SyntaxTreeConverter.WrapPreviousUsage(nd, varName, context, _cacheVars);
                    foundPrev |= foundPrevChild;
                }
            }

            return foundPrev;
        }

        /// <summary>
        /// Wraps node as AsDouble(node) when one of its direct children is a logical operator,
        /// splicing the new Function into node's parent at the same position, and returns the
        /// replacement, or node itself when nothing was wrapped at this level. Results of recursive
        /// calls are ignored because the splice already updated the tree.
        /// </summary>
        public static CodeNode WrapBooleanOperators(CodeNode node, ParsingContext context)
        {
            CodeNode nd = null;

            for (int i = 0; i < node.NodesCount; ++i)
            {
                CodeNode child = node[i];
                // Only the first logical operator triggers wrapping; before it, operator children
                // are not descended into, and after it every child with subnodes is.
                if (nd == null && (child is Operator))
                {
                    if (SyntaxTreeAnalyzier.IsLogicalOperator(child as Operator))
                    {
                        string asDoubleTemplate = "AsDouble";
                        Function asDoubleFunc = new Function(node.Parent, string.Format("{0}({1})", asDoubleTemplate, node.Code), asDoubleTemplate.Length, node.EndIndex + asDoubleTemplate.Length);
                        Parameter param = new Parameter(asDoubleFunc, asDoubleFunc.Code, 0, asDoubleFunc.EndIndex);
                        if (node.Parent != null)
                        {
                            int indx = node.Parent.SubNodes.IndexOf(node);
                            // If the parent doesn't list node, nothing changes and node is
                            // returned.
                            if (indx < 0) return node;

                            node.Parent.SubNodes.RemoveAt(indx);
                            node.Parent.SubNodes.Insert(indx, asDoubleFunc);
                        }

                        // node moves under the new Parameter, leaving its own children and this
                        // loop's index unaffected.
                        node.Parent = param;
                        param.SubNodes.Add(node);
                        asDoubleFunc.SubNodes.Add(param);
                        nd = asDoubleFunc;
                    }
                }
                else
                {
                    if (child.NodesCount > 0)
                    {
                        SyntaxTreeConverter.WrapBooleanOperators(child, context);
                    }
                }
            }

            if (nd != null)
                return nd;
            return node;
        }

        /// <summary>
        /// Depth-first search, starting with node itself, for a Code equal to prev or previous in
        /// any case.
        /// </summary>
        private static bool HasPreviousFlag(CodeNode node)
        {
            if (string.Equals(node.Code, "prev", StringComparison.OrdinalIgnoreCase) || string.Equals(node.Code, "previous", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            foreach (CodeNode child in node.SubNodes)
            {
                if (SyntaxTreeConverter.HasPreviousFlag(child))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
