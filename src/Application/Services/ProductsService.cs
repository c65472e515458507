/*
 * Implements the product operations on IProductsRepository and uses AutoMapper to convert between
 * the dtos and ProductEntity. Each by-id method first loads the entity and throws
 * NotFoundException with Constants.ProductNotFoundMessage when the repository returns null. It
 * then changes the entity in memory and writes it back through the repository.
 */
using Application.Attributes;
using Application.Dtos;
using AutoMapper;
using Domain.Entities;
using Domain.Exceptions;
using Domain.Repositories;
using System.Threading.Tasks;

namespace Application.Services;

public class ProductsService(IProductsRepository productsRepository, IMapper mapper) : IProductsService
{
    public async Task<ProductDto> CreateProductAsync(CreateProductDto dto)
    {
        var entity = mapper.Map<ProductEntity>(dto);
        await productsRepository.InsertOneAsync(entity);
        // Maps the same instance that was passed to InsertOneAsync, so any values the repository
        // writes onto it during the insert appear in the result.
        return mapper.Map<ProductDto>(entity);
    }

    public async Task<ProductDto> IncreaseProductByIdAsync(long id, IncreaseProductDto dto)
    {
        var entity = await productsRepository
            .SelectOneByIdAsync(id)
            ?? throw new NotFoundException(Constants.ProductNotFoundMessage);

        // Adds to the loaded amount, and the Range attribute on the dto requires the added value
        // to be at least 1.
        entity.Amount += dto.Amount;
        await productsRepository.UpdateProductByIdAsync(entity);
        return mapper.Map<ProductDto>(entity);
    }

    public async Task<ProductDto> DecreaseProductByIdAsync(long id, DecreaseProductDto dto)
    {
        var entity = await productsRepository
            .SelectOneByIdAsync(id)
            ?? throw new NotFoundException(Constants.ProductNotFoundMessage);

        // Rejects a decrease that would go below zero: with 5 in stock, removing 7 throws
        // DomainException, while removing 5 leaves 0.
        if (entity.Amount < dto.Amount)
        {
            throw new DomainException(Constants.ProductDecreaseForbiddenMessage);
        }

        entity.Amount -= dto.Amount;
        await productsRepository.UpdateProductByIdAsync(entity);
        return mapper.Map<ProductDto>(entity);
    }

    public async Task<IEnumerable<ProductDto>> GetProductsListAsync(FilterProductsDto dto)
    {
        var entities = await productsRepository.SelectManyAsync(
            from: dto.From, 
            count: dto.Count, 
            name: dto.Name, 
            tags: dto.Tags);

        // Select is lazy, so each entity is mapped only when the caller enumerates the result.
        return entities.Select(mapper.Map<ProductDto>);
    }

    public async Task<ProductDto> GetProductByIdAsync(long id)
    {
        var entity = await productsRepository
            .SelectOneByIdAsync(id)
            ?? throw new NotFoundException(Constants.ProductNotFoundMessage);

        return mapper.Map<ProductDto>(entity);
    }

    public async Task UpdateProductByIdAsync(long id, UpdateProductDto dto)
    {
        var entity = await productsRepository
            .SelectOneByIdAsync(id)
            ?? throw new NotFoundException(Constants.ProductNotFoundMessage);

        // Maps the dto onto the loaded entity instead of creating a new one, so the changes land
        // on the instance that was read by id.
        mapper.Map(dto, entity);
        await productsRepository.UpdateProductByIdAsync(entity);
    }

    public async Task DeleteProductByIdAsync(long id)
    {
        // Loading first means a missing id throws NotFoundException before any delete is
        // attempted.
        var entity = await productsRepository
            .SelectOneByIdAsync(id)
            ?? throw new NotFoundException(Constants.ProductNotFoundMessage);

        await productsRepository.DeleteProductByIdAsync(entity);
    }
}
