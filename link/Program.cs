// The link step: gives each bodiless import of Module1 a body that calls the stand-in's
// static method of the same name and parameter types (class Native in stubs/), and lists the
// imports that code calls or takes the address of while nothing matches them. Then, since
// Mono cannot load a class whose fields or method signatures hold function-pointer types,
// those types become native int there, and in locals (calls through them keep their signatures).
using Mono.Cecil;
using Mono.Cecil.Cil;

var path = args[0];
var pdb = Path.ChangeExtension(path, ".pdb");
var withSymbols = File.Exists(pdb);
using var module = ModuleDefinition.ReadModule(path, new ReaderParameters { InMemory = true, ReadSymbols = withSymbols });
var imports = module.GetType("Module1");
var standIn = module.GetType("Native");
string Key(MethodReference m) => m.Name + "(" + string.Join(",", m.Parameters.Select(p => p.ParameterType.FullName)) + ")";
var targets = standIn.Methods.Where(m => m.IsStatic).GroupBy(Key).ToDictionary(g => g.Key, g => g.First());

var used = new HashSet<MethodDefinition>();
foreach (var type in module.GetTypes())
    foreach (var method in type.Methods.Where(m => m.HasBody))
        foreach (var instruction in method.Body.Instructions)
            if (instruction.Operand is MethodReference called && called.DeclaringType.FullName == "Module1")
                used.Add(called.Resolve());

var unbound = new List<string>();
foreach (var method in imports.Methods.Where(m => !m.HasBody && m.RVA == 0 && !m.IsAbstract))
{
    if (!targets.TryGetValue(Key(method), out var target) || target.ReturnType.FullName != method.ReturnType.FullName)
    {
        if (used.Contains(method))
            unbound.Add(method.FullName);
        continue;
    }
    method.ImplAttributes = MethodImplAttributes.IL | MethodImplAttributes.Managed;
    method.IsPInvokeImpl = false;
    var body = new MethodBody(method);
    var il = body.GetILProcessor();
    for (int i = 0; i < method.Parameters.Count; i++)
        il.Emit(OpCodes.Ldarg, method.Parameters[i]);
    il.Emit(OpCodes.Call, target);
    il.Emit(OpCodes.Ret);
    method.Body = body;
}
TypeReference Plain(TypeReference type)
{
    switch (type)
    {
        case FunctionPointerType:
            return module.TypeSystem.IntPtr;
        case PointerType pointer:
            var element = Plain(pointer.ElementType);
            return element == pointer.ElementType ? type : new PointerType(element);
        case ByReferenceType reference:
            var referenced = Plain(reference.ElementType);
            return referenced == reference.ElementType ? type : new ByReferenceType(referenced);
        default:
            return type;
    }
}
foreach (var type in module.GetTypes())
{
    foreach (var field in type.Fields)
        field.FieldType = Plain(field.FieldType);
    foreach (var method in type.Methods)
    {
        method.ReturnType = Plain(method.ReturnType);
        foreach (var parameter in method.Parameters)
            parameter.ParameterType = Plain(parameter.ParameterType);
        if (method.HasBody)
            foreach (var local in method.Body.Variables)
                local.VariableType = Plain(local.VariableType);
    }
}
module.Write(path, new WriterParameters { WriteSymbols = withSymbols });
foreach (var name in unbound.OrderBy(n => n))
    Console.WriteLine("link: unbound import " + name);
Console.WriteLine($"link: {unbound.Count} called imports unbound");
