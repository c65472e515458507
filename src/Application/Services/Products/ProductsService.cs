/*
 * Handles product use cases for the signed-in account through the unit of work, with AutoMapper
 * converting between DTOs and the Product entity. The caller's id and roles come from the injected
 * claims principal. Each lookup by id treats a product with DeletedAt set as not found. Changes to
 * an existing product are allowed only to admins or to the product's seller. Deletion sets a
 * timestamp, saves, then publishes a ProductDeleted event.
 */
using System.Security.Claims;
using Application.Dtos;
using AutoMapper;
using Domain;
using Domain.Enums;
using Domain.Events;
using Domain.Exceptions;
using Domain.Interfaces;
using Domain.Models;

namespace Application.Services;

public class ProductsService : IProductsService
{
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMapper _mapper;
    private readonly IPublisher _publisher;
    private readonly ClaimsPrincipal _claimsPrincipal;
    /// <summary>
    /// Reads the NameIdentifier claim as a long; First throws if the claim is absent, and Parse
    /// throws if its value is not numeric.
    /// </summary>
    private long CurrentAccountId
    {
        get => long.Parse(_claimsPrincipal.Claims.First(c => c.Type == ClaimTypes.NameIdentifier).Value);
    }
    /// <summary>
    /// Recomputed on each access; every role claim value must parse to a Role member, or Enum.Parse
    /// throws.
    /// </summary>
    private IList<Role> CurrentRoles
    {
        get => _claimsPrincipal.Claims
            .Where(c => c.Type == ClaimTypes.Role)
            .Select(c => Enum.Parse<Role>(c.Value))
            .ToList();
    }
    public ProductsService(
        IUnitOfWork unitOfWork,
        IMapper mapper,
        IPublisher publisher,
        ClaimsPrincipal claimsPrincipal)
    {
        _unitOfWork = unitOfWork;
        _mapper = mapper;
        _publisher = publisher;
        _claimsPrincipal = claimsPrincipal;
    }
    public async Task<ProductDto> CreateProductAsync(CreateProductDto dto)
    {
        var newProduct = _mapper.Map<Product>(dto);
        // The seller is always the caller, set after mapping so it overrides whatever the mapping
        // produced.
        newProduct.SellerId = CurrentAccountId;
        _unitOfWork.Products.Add(newProduct);
        await _unitOfWork.SaveChangesAsync();
        return _mapper.Map<ProductDto>(newProduct);
    }
    public async Task<ProductDto> IncreaseProductByIdAsync(long id, IncreaseProductDto dto)
    {
        var product = await _unitOfWork.Products
            .GetByIdAsync(id);
        if (product == null || product.DeletedAt != null)
        {
            throw new NotFoundException("product.not_found");
        }
        // Non-admins may only change their own products; the same check guards decrease, update
        // and delete.
        if (!CurrentRoles.Contains(Role.Admin) && product.SellerId != CurrentAccountId)
        {
            throw new ForbiddenException("product.cannot_update_others_product");
        }
        // Stock may not go negative: with Amount 5 and dto.Amount -7, 5 + -7 = -2, so the request
        // is rejected and nothing is saved.
        if (product.Amount + dto.Amount < 0)
        {
            throw new BadRequestException("product.amount_limit");
        }
        product.Amount += dto.Amount;
        await _unitOfWork.SaveChangesAsync();
        return _mapper.Map<ProductDto>(product);
    }
    public async Task<ProductDto> DecreaseProductByIdAsync(long id, DecreaseProductDto dto)
    {
        var product = await _unitOfWork.Products
            .GetByIdAsync(id);
        if (product == null || product.DeletedAt != null)
        {
            throw new NotFoundException("product.not_found");
        }
        if (!CurrentRoles.Contains(Role.Admin) && product.SellerId != CurrentAccountId)
        {
            throw new ForbiddenException("product.cannot_update_others_product");
        }
        // With Amount 5 and dto.Amount 7 the result would be -2, so it is rejected; decreasing to
        // exactly 0 is allowed.
        if (product.Amount - dto.Amount < 0)
        {
            throw new BadRequestException("product.amount_limit");
        }
        product.Amount -= dto.Amount;
        await _unitOfWork.SaveChangesAsync();
        return _mapper.Map<ProductDto>(product);
    }
    public async Task<IEnumerable<ProductDto>> GetProductsListAsync(FilterProductsDto dto)
    {
        var products = await _unitOfWork.Products.GetListAsync(dto.From, dto.Count, dto.Name, dto.Tags);
        return _mapper.Map<IEnumerable<ProductDto>>(products);
    }
    public async Task<ProductDto> GetProductByIdAsync(long id)
    {
        var product = await _unitOfWork.Products
            .GetByIdAsync(id);
        if (product == null || product.DeletedAt != null)
        {
            throw new NotFoundException("product.not_found");
        }
        return _mapper.Map<ProductDto>(product);
    }
    public async Task UpdateProductByIdAsync(long id, UpdateProductDto dto)
    {
        var product = await _unitOfWork.Products
            .GetByIdAsync(id);
        if (product == null || product.DeletedAt != null)
        {
            throw new NotFoundException("product.not_found");
        }
        if (!CurrentRoles.Contains(Role.Admin) && product.SellerId != CurrentAccountId)
        {
            throw new ForbiddenException("product.cannot_update_others_product");
        }
        // Copies the DTO onto the loaded entity, so the save writes the changes on that same
        // instance; nothing is returned.
        _mapper.Map(dto, product);
        await _unitOfWork.SaveChangesAsync();
    }
    public async Task DeleteProductByIdAsync(long id)
    {
        var product = await _unitOfWork.Products
            .GetByIdAsync(id);
        if (product == null || product.DeletedAt != null)
        {
            throw new NotFoundException("product.not_found");
        }
        if (!CurrentRoles.Contains(Role.Admin) && product.SellerId != CurrentAccountId)
        {
            throw new ForbiddenException("product.cannot_delete_others_product");
        }
        // Soft delete: the row is kept, and later id lookups here report it as not found.
        product.DeletedAt = DateTime.UtcNow;
        await _unitOfWork.SaveChangesAsync();
        // Published only after the save completes, so a failed save raises no event.
        await _publisher.Publish(new ProductDeleted(id));
    }
}
