/*
 * Compiles a C# statement supplied at run time into a FractalRealFunction delegate. CreateDelegate
 * makes the text the whole body of a public static method Eval(double x, double y, double x0,
 * double y0) returning double. That method sits in public class RuntimeFunction in namespace
 * VariComplex.Runtime. The unit is compiled in memory with the shared compiler, Eval is found by
 * its full type name, and a delegate is bound to it. Each call builds and loads a new assembly.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;

namespace PriraFen
{
	internal static class CodeDomHelper
	{

		/// <summary>
		/// One compiler is created once for the class and reused by every CreateDelegate call.
		/// </summary>
		private static readonly ICodeCompiler _compiler = new CSharpCodeProvider().CreateCompiler();

		public static PriraFen.Fractals.CustomFractal.FractalRealFunction CreateDelegate(string codeExpression)
		{
			CodeCompileUnit compileUnit = new CodeCompileUnit();
			CodeNamespace ns = new CodeNamespace("VariComplex.Runtime");
            CodeMemberMethod method = new CodeMemberMethod();
			CodeTypeDeclaration class1 = new CodeTypeDeclaration("RuntimeFunction");
		

			compileUnit.Namespaces.Add(ns);
			ns.Imports.Add(new CodeNamespaceImport("System"));
			ns.Types.Add(class1);
		

			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(double), "x"));
			method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(double), "y"));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(double), "x0"));
            method.Parameters.Add(new CodeParameterDeclarationExpression(typeof(double), "y0"));
			method.ReturnType = new CodeTypeReference(typeof(double));

			class1.TypeAttributes = TypeAttributes.Public;
			class1.Members.Add(method);

            method.Attributes = MemberAttributes.Public | MemberAttributes.Static;
            method.Name = "Eval";
        
	
			method.Statements.Clear();
            // The text becomes the method's only statement, written verbatim with a semicolon
            // appended. It must therefore be a complete statement that returns a double, such as
            // "return x * x - y * y + x0".
            method.Statements.Add(new CodeExpressionStatement(new CodeSnippetExpression(codeExpression)));
		
			// Referencing the running assembly lets the compiled text use this program's types.
			CompilerParameters cp = new CompilerParameters(new string[] { "mscorlib.dll", Assembly.GetExecutingAssembly().Location });
			cp.GenerateInMemory = true;

			CompilerResults results = _compiler.CompileAssemblyFromDom(cp, compileUnit);
			
			// Every compiler message, including warnings, is joined line by line into the
			// exception text.
			if (results == null || results.Errors.HasErrors)
			{
                string errors = "";
                if (results != null)
                    foreach(CompilerError error in results.Errors)
                        errors += error.ToString()+Environment.NewLine;
				throw new Exception("Failed to compile "+errors);
			}

			MethodInfo evaluateMethodInfo = results.CompiledAssembly.GetType("VariComplex.Runtime.RuntimeFunction").GetMethod("Eval");
			return (PriraFen.Fractals.CustomFractal.FractalRealFunction)Delegate.CreateDelegate(typeof(PriraFen.Fractals.CustomFractal.FractalRealFunction), evaluateMethodInfo);
		}
	}

}
