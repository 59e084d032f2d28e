// Stand-in for the students web API that App2's ListViewPage1 calls: students in memory for the
// server's life, genders as its data, served under /TestAPI/api/Students/ where --urls says.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

TestApi.StudentsApi.Build(args).Run();

namespace TestApi
{
    public record Student(int ID, string UserName, string Password, string ContactNo, string GenderId);

    public record Gender(string gendername);

    public static class StudentsApi
    {
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            // A null naming policy keeps JSON names as declared, such as UserName, where ASP.NET
            // Core defaults to camelCase.
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var students = new List<Student>();
            var genders = new[] { new Gender("Male"), new Gender("Female") };
            var api = app.MapGroup("/TestAPI/api/Students");
            api.MapGet("GetStudents", () => { lock (students) return students.ToList(); });
            api.MapGet("GetGenders", () => genders);
            api.MapPost("PostStudent/{name}", (Student student) =>
            {
                lock (students)
                {
                    if (students.Any(s => s.ID == student.ID))
                        return Results.Conflict();
                    students.Add(student);
                    return Results.Ok();
                }
            });
            api.MapPut("PutStudent/{id}", (int id, Student student) =>
            {
                lock (students)
                {
                    var index = students.FindIndex(s => s.ID == id);
                    if (index < 0)
                        return Results.NotFound();
                    students[index] = student;
                    return Results.Ok();
                }
            });
            api.MapDelete("DeleteStudent/{id}", (int id) =>
            {
                lock (students) return students.RemoveAll(s => s.ID == id) > 0 ? Results.Ok() : Results.NotFound();
            });
            return app;
        }
    }
}
