using Application.Dtos;
using AutoMapper;
using Domain.Models;

namespace Application;

public class MappingProfile : Profile
{
    public MappingProfile()
    {
        CreateMap<CreateProductDto, Product>();
        CreateMap<UpdateProductDto, Product>();
        CreateMap<Product, ProductDto>();
    }
}
